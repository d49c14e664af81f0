// Stand-in for an Entity Framework 6 store provider for SQLite: none that works here is served.
// It hands every statement to System.Data.SQLite (ADO.NET) and knows only what the models' jobs need.
using System;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Xml;

namespace SQLiteEF6
{
    public class SQLiteProviderServices : DbProviderServices
    {
        public static readonly SQLiteProviderServices Instance = new SQLiteProviderServices();

        protected override string GetDbProviderManifestToken(System.Data.Common.DbConnection connection)
        {
            return "SQLite";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SQLiteProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SQLiteCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    // The store types that the models' .ssdl files use, one for each EDM type.
    public class SQLiteProviderManifest : DbXmlEnabledProviderManifest
    {
        private const string Manifest =
            "<ProviderManifest Namespace='SQLite' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>" +
            "<Type Name='int' PrimitiveTypeKind='Int32' /><Type Name='real' PrimitiveTypeKind='Double' />" +
            "<Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions><MaxLength Constant='true' DefaultValue='2147483647' />" +
            "<Unicode Constant='true' DefaultValue='true' /><FixedLength Constant='true' DefaultValue='false' /></FacetDescriptions></Type>" +
            "<Type Name='datetime' PrimitiveTypeKind='DateTime'><FacetDescriptions><Precision Constant='true' DefaultValue='3' /></FacetDescriptions></Type>" +
            "<Type Name='uniqueidentifier' PrimitiveTypeKind='Guid' /></Types><Functions /></ProviderManifest>";

        public SQLiteProviderManifest()
            : base(XmlReader.Create(new StringReader(Manifest)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            // Store facets such as maximum length are dropped here, unlike the System.Data.SQLite
            // EF6 manifest, which carries them into the EDM type.
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var storeType = GetStoreTypes().FirstOrDefault(t => t.PrimitiveTypeKind == kind);
            if (storeType == null)
                throw new NotSupportedException(kind.ToString());
            return TypeUsage.CreateDefaultTypeUsage(storeType);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every request throws in this stub, whereas the System.Data.SQLite EF6 manifest
            // returns its store schema definition and mapping.
            throw new NotSupportedException(informationType);
        }
    }
}
