#region

using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace RESTWebAPI.Models
{
    /// <summary>   A product offered by a company. </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "ProductsModel", Name = "Product")]
    [DataContract(IsReference = true)]
    public class Product : EntityObject
    {
        #region Fields
        private int _ID;
        private string _Name;
        private double _Price;
        private int _Quantity;
        private DateTime _ReleaseDate;
        private Guid _CompanyID;
        #endregion

        #region Factory
        /// <summary>   Creates a new product. </summary>
        ///
        /// <param name="id">           The identifier. </param>
        /// <param name="name">         The name. </param>
        /// <param name="price">        The price. </param>
        /// <param name="quantity">     The quantity. </param>
        /// <param name="releaseDate">  The release date. </param>
        /// <param name="companyID">    Identifier for the company. </param>
        ///
        /// <returns>   The new product. </returns>
        public static Product CreateProduct(int id, string name, double price, int quantity, DateTime releaseDate, Guid companyID)
        {
            return new Product
            {
                ID = id,
                Name = name,
                Price = price,
                Quantity = quantity,
                ReleaseDate = releaseDate,
                CompanyID = companyID
            };
        }
        #endregion

        #region Properties
        /// <summary>   Gets or sets the identifier. </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public int ID
        {
            get { return _ID; }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                }
            }
        }

        /// <summary>   Gets or sets the name. </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public string Name
        {
            get { return _Name; }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        /// <summary>   Gets or sets the price. </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public double Price
        {
            get { return _Price; }
            set
            {
                ReportPropertyChanging("Price");
                _Price = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Price");
            }
        }

        /// <summary>   Gets or sets the quantity. </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public int Quantity
        {
            get { return _Quantity; }
            set
            {
                ReportPropertyChanging("Quantity");
                _Quantity = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Quantity");
            }
        }

        /// <summary>   Gets or sets the release date. </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public DateTime ReleaseDate
        {
            get { return _ReleaseDate; }
            set
            {
                ReportPropertyChanging("ReleaseDate");
                _ReleaseDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ReleaseDate");
            }
        }

        /// <summary>   Gets or sets the identifier of the company. </summary>
        [DataMember]
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid CompanyID
        {
            get { return _CompanyID; }
            set
            {
                ReportPropertyChanging("CompanyID");
                _CompanyID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CompanyID");
            }
        }
        #endregion

        #region Navigation Properties
        /// <summary>   Gets or sets the orders for this product. </summary>
        [SoapIgnore]
        [XmlIgnore]
        [DataMember]
        [EdmRelationshipNavigationProperty("ProductsModel", "ProductOrder", "Order")]
        public EntityCollection<Order> Orders
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedCollection<Order>("ProductsModel.ProductOrder", "Order");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager
                        .InitializeRelatedCollection<Order>("ProductsModel.ProductOrder", "Order", value);
                }
            }
        }

        /// <summary>   Gets or sets the owning company. </summary>
        [EdmRelationshipNavigationProperty("ProductsModel", "CompanyProduct", "Company")]
        [XmlIgnore]
        [SoapIgnore]
        [DataMember]
        public Company Company
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<Company>("ProductsModel.CompanyProduct", "Company").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<Company>("ProductsModel.CompanyProduct", "Company").Value = value;
            }
        }

        /// <summary>   Gets or sets the reference to the owning company. </summary>
        [DataMember]
        [Browsable(false)]
        public EntityReference<Company> CompanyReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<Company>("ProductsModel.CompanyProduct", "Company");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager
                        .InitializeRelatedReference<Company>("ProductsModel.CompanyProduct", "Company", value);
                }
            }
        }
        #endregion
    }
}
