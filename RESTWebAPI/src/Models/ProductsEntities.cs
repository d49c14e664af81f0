/*
 * Entity Framework ObjectContext over the ProductsModel schema, exposing Products, Order and
 * Companies sets, together with the Company entity class. The assembly attributes declare two
 * one-to-many associations: one Product to many Orders, and one Company to many Products.
 * ProductsController creates a context per request, registers it for disposal with the request,
 * queries or changes the Products set and then calls SaveChanges. Entity setters report each
 * change to the context, which is how SaveChanges knows what to write.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmSchema]
[assembly: EdmRelationship("ProductsModel", "ProductOrder", "Product", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(RESTWebAPI.Models.Product), "Order", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(RESTWebAPI.Models.Order), true)]
[assembly: EdmRelationship("ProductsModel", "CompanyProduct", "Company", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(RESTWebAPI.Models.Company), "Product", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(RESTWebAPI.Models.Product), true)]

namespace RESTWebAPI.Models
{
    // Entity Data Model for Database-First
    // Context
    public class ProductsEntities : ObjectContext
    {
        // Constructors
		public ProductsEntities()
            : base("name=ProductsEntities", "ProductsEntities")
        {
            // Lazy loading lets navigation properties such as Company.Products fetch related rows
            // on first access without explicit loads.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
		
		/// <summary>
		/// Accepts a full or named connection string; the second argument is the default container
		/// used to resolve entity set names.
		/// </summary>
		public ProductsEntities(string connectionString)
            : base(connectionString, "ProductsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
		
        /// <summary>
        /// Wraps an existing EntityConnection, with the same container name and lazy loading as the
        /// other constructors.
        /// </summary>
        public ProductsEntities(System.Data.Entity.Core.EntityClient.EntityConnection connection)
            : base(connection, "ProductsEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        // ObjectSet Properties
		private ObjectSet<Product> _Products;
        
        public ObjectSet<Product> Products
        {
			// The set is created on first access and cached for the life of the context, so
			// repeated calls return the same instance.
			get { return _Products  ?? (_Products = CreateObjectSet<Product>("Products")); }
        }
        private ObjectSet<Order> _Order;
        
        public ObjectSet<Order> Order
        {
			// The entity set name here is the singular "Order", and AddToOrder uses the same
			// string.
			get { return _Order  ?? (_Order = CreateObjectSet<Order>("Order")); }
        }

        private ObjectSet<Company> _Companies;
        
        public ObjectSet<Company> Companies
        {
            get { return _Companies ?? (_Companies = CreateObjectSet<Company>("Companies")); }
        }

        // Add-Methods
        public void AddToProducts(Product product)
        {
            // Adds the entity to the named set in the Added state; the insert happens on the next
            // SaveChanges, as with Products.AddObject in ProductsController.
            base.AddObject("Products", product);
        }
        public void AddToOrder(Order order)
        {
            base.AddObject("Order", order);
        }
        public void AddToCompanies(Company company)
        {
            base.AddObject("Companies", company);
        }
    }

    // Entities
    [EdmEntityTypeAttribute(NamespaceName="ProductsModel", Name="Company")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Company : EntityObject
    {
        // Factory
        public static Company CreateCompany(global::System.Guid id, global::System.String name, global::System.String address)
        {
            // Sets the three non-nullable scalar fields in one call.
            Company company = new Company();
            
            company.ID = id;
            company.Name = name;
            company.Address = address;

            return company;
        }

        // Properties
		
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only a different Guid raises change notifications; assigning the current value
                // does nothing.
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    // The Changing and Changed calls wrap the write so the change tracker records
                    // both the old and new values.
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Guid _ID;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The false argument marks the value non-nullable, so assigning null throws,
                // matching IsNullable=false; unlike ID, an unchanged value is still reported as a
                // change.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
		
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Address
        {
            get
            {
                return _Address;
            }
            set
            {
                ReportPropertyChanging("Address");
                _Address = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Address");
            }
        }
        private global::System.String _Address;

        // Navigation Properties
		
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("ProductsModel", "CompanyProduct", "Product")]
        public EntityCollection<Product> Products
        {
            get
            {
                // Returns the tracked collection for the Product end of CompanyProduct; with lazy
                // loading enabled it is filled from the database on first use.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Product>("ProductsModel.CompanyProduct", "Product");
            }
            set
            {
                // A null assignment is ignored and leaves the current collection in place; a
                // non-null one initializes the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Product>("ProductsModel.CompanyProduct", "Product", value);
                }
            }
        }
    }
}
