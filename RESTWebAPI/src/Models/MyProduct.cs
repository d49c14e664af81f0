/*
 * Plain transfer object with five read-write properties, each backed by a private field with no
 * checks or change tracking. ProductsController copies Product entity fields into it for responses
 * and reads request bodies in this shape, copying them back onto entities before saving.
 */
using System;
using System.Web;

namespace RESTWebAPI.Models
{
    //transfer object created by the product service
    public class MyProduct
    {
        private int _ID;
        private string _Name;
        private double _Price;
        private int _Quantity;
        /// <summary>
        /// Backs ReleaseDate and stays at the DateTime default, MinValue, unless a value is
        /// assigned.
        /// </summary>
        private DateTime _release;


        public int ID
        {
            get
            {
                return _ID;
            }
            set {
                _ID = value;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public double Price
        {
            get
            {
                return _Price;
            }
            set
            {
                _Price = value;
            }
        }

        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                _Quantity = value;
            }
        }

        public DateTime ReleaseDate
        {
            get
            {
                return _release;
            }
            set
            {
                _release = value;
            }
        }
    }
}
