#region

using System;
using System.ComponentModel;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

#endregion

namespace RESTWebAPI.Models
{
    /// <summary>   An order placed for a product. </summary>
    [Serializable]
    [EdmEntityType(NamespaceName = "ProductsModel", Name = "Order")]
    [DataContract(IsReference = true)]
    public class Order : EntityObject
    {
        #region Fields
        private Guid _Id;
        private DateTime? _OrderDate;
        private int _ProductID;
        #endregion

        #region Factory
        /// <summary>   Creates a new order. </summary>
        ///
        /// <param name="id">           The identifier. </param>
        /// <param name="productID">    Identifier for the product. </param>
        ///
        /// <returns>   The new order. </returns>
        public static Order CreateOrder(Guid id, int productID)
        {
            return new Order { Id = id, ProductID = productID };
        }
        #endregion

        #region Properties
        /// <summary>   Gets or sets the identifier. </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        [DataMember]
        public Guid Id
        {
            get { return _Id; }
            set
            {
                if (_Id != value)
                {
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                }
            }
        }

        /// <summary>   Gets or sets the order date. </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        [DataMember]
        public DateTime? OrderDate
        {
            get { return _OrderDate; }
            set
            {
                ReportPropertyChanging("OrderDate");
                _OrderDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OrderDate");
            }
        }

        /// <summary>   Gets or sets the identifier of the product. </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        [DataMember]
        public int ProductID
        {
            get { return _ProductID; }
            set
            {
                ReportPropertyChanging("ProductID");
                _ProductID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ProductID");
            }
        }
        #endregion

        #region Navigation Properties
        /// <summary>   Gets or sets the ordered product. </summary>
        [XmlIgnore]
        [SoapIgnore]
        [EdmRelationshipNavigationProperty("ProductsModel", "ProductOrder", "Product")]
        [DataMember]
        public Product Product
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<Product>("ProductsModel.ProductOrder", "Product").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<Product>("ProductsModel.ProductOrder", "Product").Value = value;
            }
        }

        /// <summary>   Gets or sets the reference to the ordered product. </summary>
        [Browsable(false)]
        [DataMember]
        public EntityReference<Product> ProductReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager
                    .GetRelatedReference<Product>("ProductsModel.ProductOrder", "Product");
            }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager
                        .InitializeRelatedReference<Product>("ProductsModel.ProductOrder", "Product", value);
                }
            }
        }
        #endregion
    }
}
