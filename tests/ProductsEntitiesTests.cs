/*
 * Exercises ProductsEntities directly against the SQLite store. Each test saves in one context and
 * checks in a new one, so the checks see rows loaded from the database.
 */
using System;
using System.Linq;
using RESTWebAPI.Models;
using Xunit;

namespace RESTWebAPI.Tests
{
    public class ProductsEntitiesTests
    {
        public ProductsEntitiesTests()
        {
            // Runs before each test, so every test starts on an empty database in its own folder.
            Database.Create("Products.sql", "Products.db");
        }

        [Fact]
        public void CompanyProductAndOrderAreReadBackAsSaved()
        {
            var companyID = Guid.NewGuid();
            var orderID = Guid.NewGuid();
            var released = new DateTime(2021, 3, 4, 5, 6, 7);
            using (var products = new ProductsEntities())
            {
                var company = Company.CreateCompany(companyID, "Acme", "1 Main Street");
                var product = Product.CreateProduct(10, "Anvil", 12.75, 3, released, companyID);
                // The order and the product hang off the company's object graph, so adding the
                // company below saves all three rows in one SaveChanges.
                product.Orders.Add(Order.CreateOrder(orderID, 10));
                company.Products.Add(product);
                products.AddToCompanies(company);
                products.SaveChanges();
            }

            using (var products = new ProductsEntities())
            {
                var product = products.Products.Where(p => p.ID == 10).First();
                Assert.Equal("Anvil", product.Name);
                Assert.Equal(12.75, product.Price);
                Assert.Equal(3, product.Quantity);
                Assert.Equal(released, product.ReleaseDate);
                Assert.Equal(companyID, product.CompanyID);
                Assert.Equal("1 Main Street", product.Company.Address);
                var order = Assert.Single(product.Orders);
                Assert.Equal(orderID, order.Id);
                // OrderDate was never set, so it must come back null, and the IS NULL filter that
                // follows must find exactly this order.
                Assert.Null(order.OrderDate);
                Assert.Equal(1, products.Order.Where(o => o.OrderDate == null).Count());
                Assert.Same(product, order.Product);
            }
        }

        [Fact]
        public void SavedProductIsUpdatedCountedAndDeleted()
        {
            using (var products = new ProductsEntities())
            {
                products.AddToProducts(Product.CreateProduct(1, "One", 1.5, 1, DateTime.Today, Guid.Empty));
                products.AddToProducts(Product.CreateProduct(2, "Two", 2.5, 2, DateTime.Today, Guid.Empty));
                products.SaveChanges();
                // Changes a product that is already tracked, so the second SaveChanges sends an
                // UPDATE for that row.
                products.Products.Where(p => p.ID == 1).First().Name = "First";
                products.SaveChanges();
            }

            using (var products = new ProductsEntities())
            {
                Assert.Equal(new[] { "First", "Two" }, products.Products.Select(p => p.Name).ToList().OrderBy(n => n));
                Assert.Equal(2, products.Products.Where(p => p.Price > 1 && p.Quantity != 0).Count());
                products.Products.DeleteObject(products.Products.Where(p => p.ID == 2).First());
                products.SaveChanges();
                // After the delete, no row matches either condition, which exercises OR here and
                // NOT in the next filter.
                Assert.Equal(0, products.Products.Where(p => p.ID == 2 || p.Name == "Two").Count());
                Assert.Equal(1, products.Products.Where(p => !(p.ID == 2)).Count());
            }
        }
    }
}
