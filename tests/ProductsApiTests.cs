/*
 * Runs the Products API end to end in memory. xUnit builds a new instance for each test, so every
 * test gets a fresh Products database seeded with 1 Anvil and 2 Rope. Each test also gets a
 * configuration filled by WebApiApplication.RegisterWebApi and an HttpClient that sends straight
 * into an HttpServer. Stored checks the database through a new ProductsEntities, so each assertion
 * sees what was committed rather than what the response claims.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;
using System.Web.Http.Routing;
using RESTWebAPI.Models;
using Xunit;

namespace RESTWebAPI.Tests
{
    // The Products API through the routes that WebApiApplication registers, on an in-memory server.
    public class ProductsApiTests : IDisposable
    {
        // As under the ASP.NET host at "/", a link to no named route is made by the first route that fits.
        private class HostedRoutes : HttpRouteCollection
        {
            /// <summary>
            /// Named lookups keep the base behaviour. For unnamed ones, each route is tried in
            /// registration order, and the first path found gets a leading "/", so a Location
            /// becomes /api/products/3. The result is null when no route fits.
            /// </summary>
            public override IHttpVirtualPathData GetVirtualPath(HttpRequestMessage request, string name, IDictionary<string, object> values)
            {
                if (name != null)
                    return base.GetVirtualPath(request, name, values);
                var path = this.Select(route => route.GetVirtualPath(request, values)).FirstOrDefault(p => p != null);
                return path == null ? null : new HttpVirtualPathData(path.Route, "/" + path.VirtualPath);
            }
        }

        private readonly HttpClient _client;

        public ProductsApiTests()
        {
            // Must come first, because Database.Create points |DataDirectory| at the new folder
            // before the context below is made.
            Database.Create("Products.sql", "Products.db");
            using (var products = new ProductsEntities())
            {
                products.AddToProducts(Product.CreateProduct(1, "Anvil", 12.5, 3, new DateTime(2021, 3, 4), Guid.Empty));
                products.AddToProducts(Product.CreateProduct(2, "Rope", 4.25, 9, new DateTime(2022, 5, 6), Guid.Empty));
                products.SaveChanges();
            }
            // HostedRoutes replaces the default route collection, so links built without a route
            // name carry the leading slash that the Location assertions expect.
            var config = new HttpConfiguration(new HostedRoutes());
            WebApiApplication.RegisterWebApi(config);
            _client = new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
        }

        public void Dispose()
        {
            _client.Dispose();
        }

        private HttpResponseMessage Send(HttpMethod method, string uri, string json = null)
        {
            var request = new HttpRequestMessage(method, uri);
            if (json != null)
                request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return _client.SendAsync(request).Result;
        }

        private static T Read<T>(HttpResponseMessage response)
        {
            return response.Content.ReadAsAsync<T>().Result;
        }

        private static string Json(int id, string name, string price = "1.5")
        {
            // The price is spliced in raw, so passing "\"abc\"" puts a JSON string where a number
            // is expected, which the bad-request case relies on.
            return "{\"ID\":" + id + ",\"Name\":\"" + name + "\",\"Price\":" + price + ",\"Quantity\":2,\"ReleaseDate\":\"2023-01-02T03:04:05\"}";
        }

        private static string Stored(int id)
        {
            // Opens its own context each time so the value comes from the database. It returns
            // null when no product has that ID.
            using (var products = new ProductsEntities())
                return products.Products.Where(p => p.ID == id).Select(p => p.Name).FirstOrDefault();
        }

        [Fact]
        public void GetReturnsAllProducts()
        {
            var response = Send(HttpMethod.Get, "api/products");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var products = Read<List<MyProduct>>(response).OrderBy(p => p.ID).ToList();
            Assert.Equal(new[] { "Anvil", "Rope" }, products.Select(p => p.Name));
            Assert.Equal(4.25, products[1].Price);
            Assert.Equal(new DateTime(2022, 5, 6), products[1].ReleaseDate);
        }

        [Fact]
        public void GetByIdReturnsThatProductOrNotFound()
        {
            var product = Read<MyProduct>(Send(HttpMethod.Get, "api/products/2"));
            Assert.Equal("Rope", product.Name);
            Assert.Equal(9, product.Quantity);
            Assert.Equal(HttpStatusCode.NotFound, Send(HttpMethod.Get, "api/products/3").StatusCode);
        }

        [Fact]
        public void PostCreatesProductsUnlessAnyExistsOrTheBodyIsInvalid()
        {
            // Two new products in one POST give 201, a Location for the first created ID, and a
            // body listing both.
            var response = Send(HttpMethod.Post, "api/products", "[" + Json(3, "Hammer") + "," + Json(4, "Nail") + "]");
            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            Assert.Equal("/api/products/3", response.Headers.Location.AbsolutePath);
            Assert.Equal(new[] { 3, 4 }, Read<List<MyProduct>>(response).Select(p => p.ID));
            Assert.Equal("Nail", Stored(4));

            // ID 1 in this batch already exists, so the whole POST is refused with 409, and
            // product 5 from the same batch is not stored either.
            Assert.Equal(HttpStatusCode.Conflict, Send(HttpMethod.Post, "api/products", "[" + Json(5, "Saw") + "," + Json(1, "Again") + "]").StatusCode);
            Assert.Null(Stored(5));
            Assert.Equal("Anvil", Stored(1));

            // A price of "abc" cannot be bound, which gives 400 and stores no row.
            Assert.Equal(HttpStatusCode.BadRequest, Send(HttpMethod.Post, "api/products", "[" + Json(6, "Bad", "\"abc\"") + "]").StatusCode);
            Assert.Null(Stored(6));
        }

        [Fact]
        public void PutByIdReplacesAnExistingProductOrCreatesIt()
        {
            Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Put, "api/products/1", Json(1, "Big Anvil")).StatusCode);
            Assert.Equal("Big Anvil", Stored(1));

            // A PUT on a missing ID creates the product, with 201 and a Location.
            var response = Send(HttpMethod.Put, "api/products/7", Json(7, "Drill"));
            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            Assert.Equal("/api/products/7", response.Headers.Location.AbsolutePath);
            Assert.Equal("Drill", Stored(7));

            // The route ID decides which row changes: the body says ID 1, yet product 2 is renamed
            // and product 1 keeps its name.
            Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Put, "api/products/2", Json(1, "Coil")).StatusCode);
            Assert.Equal("Coil", Stored(2));
            Assert.Equal("Big Anvil", Stored(1));
        }

        [Fact]
        public void PutManyReplacesExistingProductsAndCreatesMissingOnes()
        {
            Assert.Equal(HttpStatusCode.NoContent, Send(HttpMethod.Put, "api/products?index=1&index=2", "[" + Json(1, "A1") + "," + Json(2, "R2") + "]").StatusCode);
            Assert.Equal("A1", Stored(1));
            Assert.Equal("R2", Stored(2));

            // Mixing an existing ID (1) with a new one (8) gives 201, a Location for 8 and a body
            // holding only the created product, while 1 is still replaced.
            var response = Send(HttpMethod.Put, "api/products?index=1&index=8", "[" + Json(1, "A3") + "," + Json(8, "Vise") + "]");
            Assert.Equal(HttpStatusCode.Created, response.StatusCode);
            Assert.Equal("/api/products/8", response.Headers.Location.AbsolutePath);
            Assert.Equal(new[] { 8 }, Read<List<MyProduct>>(response).Select(p => p.ID));
            Assert.Equal("A3", Stored(1));
            Assert.Equal("Vise", Stored(8));
        }

        [Fact]
        public void DeleteByIdReturnsTheDeletedProduct()
        {
            var response = Send(HttpMethod.Delete, "api/products/1");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("Anvil", Read<MyProduct>(response).Name);
            Assert.Null(Stored(1));
            Assert.Equal("Rope", Stored(2));
            // A second delete of the same ID finds nothing and gives 404.
            Assert.Equal(HttpStatusCode.NotFound, Send(HttpMethod.Delete, "api/products/1").StatusCode);
        }

        [Fact]
        public void DeleteManyReturnsTheDeletedProductsThatExist()
        {
            // ID 9 does not exist, so it is left out of the body rather than failing the request,
            // and the other two come back in the listed order.
            var response = Send(HttpMethod.Delete, "api/products?index=1&index=9&index=2");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal(new[] { "Anvil", "Rope" }, Read<List<MyProduct>>(response).Select(p => p.Name));
            Assert.Null(Stored(1));
            Assert.Null(Stored(2));
        }

        [Fact]
        public void ChildRouteReachesTheProductsController()
        {
            // No company is seeded, so the 7 matches nothing. The test only checks that the nested
            // route reaches the same GET by product ID.
            var response = Send(HttpMethod.Get, "api/companies/7/products/2");
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("Rope", Read<MyProduct>(response).Name);
        }
    }
}
