using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

[assembly: EdmSchema]
[assembly: EdmRelationship("Employees", "EmployeeVacations", "Employees", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.One, typeof(RESTWebAPI.Models.EmployeeEntity), "Vacations", System.Data.Entity.Core.Metadata.Edm.RelationshipMultiplicity.Many, typeof(RESTWebAPI.Models.VacationEntity), true)]

namespace RESTWebAPI.Models
{
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class EmployeesEntities : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new EmployeesEntities object using the connection string found in the 'EmployeesEntities' section of the application configuration file.
        /// </summary>
        public EmployeesEntities()
            : base("name=EmployeesEntities", "EmployeesEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new EmployeesEntities object.
        /// </summary>
        public EmployeesEntities(string connectionString)
            : base(connectionString, "EmployeesEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new EmployeesEntities object.
        /// </summary>
        public EmployeesEntities(EntityConnection connection)
            : base(connection, "EmployeesEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<EmployeeEntity> Employees
        {
            get
            {
                if ((_Employees == null))
                {
                    _Employees = base.CreateObjectSet<EmployeeEntity>("Employees");
                }
                return _Employees;
            }
        }
        private ObjectSet<EmployeeEntity> _Employees;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<VacationEntity> Vacations
        {
            get
            {
                if ((_Vacations == null))
                {
                    _Vacations = base.CreateObjectSet<VacationEntity>("Vacations");
                }
                return _Vacations;
            }
        }
        private ObjectSet<VacationEntity> _Vacations;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Employees EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToEmployees(EmployeeEntity employee)
        {
            base.AddObject("Employees", employee);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the Vacations EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToVacations(VacationEntity vacation)
        {
            base.AddObject("Vacations", vacation);
        }

        #endregion
    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="Employees", Name="Employee")]
    public class EmployeeEntity : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Employee object.
        /// </summary>
        public static EmployeeEntity CreateEmployee(int id, string name, int age)
        {
            EmployeeEntity employee = new EmployeeEntity();
            employee.ID = id;
            employee.Name = name;
            employee.Age = age;
            return employee;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return _ID;
            }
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
        private int _ID;
        #endregion
    
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int Age
        {
            get
            {
                return _Age;
            }
            set
            {
                ReportPropertyChanging("Age");
                _Age = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Age");
            }
        }
        private int _Age;
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("Employees", "EmployeeVacations", "Vacations")]
        public EntityCollection<VacationEntity> Vacations
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<VacationEntity>("Employees.EmployeeVacations", "Vacations");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<VacationEntity>("Employees.EmployeeVacations", "Vacations", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [Serializable()]
    [DataContract(IsReference = true)]
    [EdmEntityTypeAttribute(NamespaceName="Employees", Name="Vacation")]
    public class VacationEntity : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Vacation object.
        /// </summary>
        public static VacationEntity CreateVacation(int id, int employeeID, global::System.DateTime from, global::System.DateTime to)
        {
            VacationEntity vacation = new VacationEntity();
            vacation.ID = id;
            vacation.EmployeeID = employeeID;
            vacation.From = from;
            vacation.To = to;
            return vacation;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int ID
        {
            get
            {
                return _ID;
            }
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
        private int _ID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int EmployeeID
        {
            get
            {
                return _EmployeeID;
            }
            set
            {
                ReportPropertyChanging("EmployeeID");
                _EmployeeID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("EmployeeID");
            }
        }
        private int _EmployeeID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime From
        {
            get
            {
                return _From;
            }
            set
            {
                ReportPropertyChanging("From");
                _From = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("From");
            }
        }
        private global::System.DateTime _From;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime To
        {
            get
            {
                return _To;
            }
            set
            {
                ReportPropertyChanging("To");
                _To = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("To");
            }
        }
        private global::System.DateTime _To;
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationPropertyAttribute("Employees", "EmployeeVacations", "Employees")]
        public EmployeeEntity Employee
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmployeeEntity>("Employees.EmployeeVacations", "Employees").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmployeeEntity>("Employees.EmployeeVacations", "Employees").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [Browsable(false)]
        public EntityReference<EmployeeEntity> EmployeeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<EmployeeEntity>("Employees.EmployeeVacations", "Employees");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<EmployeeEntity>("Employees.EmployeeVacations", "Employees", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
