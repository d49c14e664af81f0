using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Net;
using System.Net.Http;
using RESTWebAPI.Models;


namespace RESTWebAPI.Controllers
{
    public class ProductsController : ApiController
    {
        //GET /api/products/
        public IQueryable<MyProduct> Get()
        {
            //the iqueryable and select returns content of products table
            var products = new ProductsEntities();
            Request.RegisterForDispose(products);
            return products.Products.Select(product => new MyProduct()
            {
                ID = product.ID,
                Name = product.Name,
                Price = product.Price,
                Quantity = product.Quantity,
                ReleaseDate = product.ReleaseDate
            });
        }

        //GET /api/products/id
        public MyProduct Get(int id)
        {
            //get products by id
            var products = new ProductsEntities();
            Request.RegisterForDispose(products);
            var result = products.Products.Where(p => p.ID == id).Select(p => new MyProduct()
            {
                ID = p.ID,
                Name = p.Name,
                Price = p.Price,
                Quantity = p.Quantity,
                ReleaseDate = p.ReleaseDate
            }).FirstOrDefault();

            if (result == null)
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));

            return result;
        }

        //POST /api/products will recieve any Products type as a JSON string with name, id, price and quantity properties
        public HttpResponseMessage Post(IEnumerable<MyProduct> products)
        {
            var proservice = new ProductsEntities();
            Request.RegisterForDispose(proservice);

            if (ModelState.IsValid)
            {
                //if any of the products already exists, dont add anything to the database

                foreach (MyProduct p in products) {
                    if (proservice.Products.Where(e => e.ID == p.ID).Count()>0)
                    {
                        throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.Conflict));
                    }
                }

                foreach (MyProduct p in products)
                {
                    var entity = new Product();
                    entity.ID = p.ID;
                    entity.Name = p.Name;
                    entity.Price = p.Price;
                    entity.Quantity = p.Quantity;
                    entity.ReleaseDate = p.ReleaseDate;
                    proservice.Products.AddObject(entity);
                }

                try
                {
                    proservice.SaveChanges();
                }
                catch
                {
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.Conflict));
                }

                var response = Request.CreateResponse(HttpStatusCode.Created, products);
                if (products.Any())
                {
                    string uri = Url.Route(null, new { id = products.First().ID });
                    response.Headers.Location = new Uri(Request.RequestUri, uri);
                }
                return response;
            }
            else
            {
                //return http bad request in the event of no valiud entry
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadRequest));
            }
        }

        //PUT /api/products/id will accept MyProducts object to replace the product at that ID if it exists. If not, adds a new product at the place of the ID
        public HttpResponseMessage Put(int id, MyProduct updatedProduct)
        {

            var proservice = new ProductsEntities();
            Request.RegisterForDispose(proservice);
            HttpResponseMessage response;
            if (ModelState.IsValid)
            {
                //the product at the place of the ID is the one replaced or created, whatever ID the body carries
                updatedProduct.ID = id;
                //check if the product already exists, if so then we replace the objects content if not, we create a new product and add it to the set.
                Product entity = proservice.Products.Where(o => o.ID == updatedProduct.ID).FirstOrDefault();
                if (entity!= null)
                {
                    entity.ID = updatedProduct.ID;
                    entity.Name = updatedProduct.Name;
                    entity.Price = updatedProduct.Price;
                    entity.Quantity = updatedProduct.Quantity;
                    entity.ReleaseDate = updatedProduct.ReleaseDate;
                    try
                    {
                        proservice.SaveChanges();
                        response = new HttpResponseMessage(HttpStatusCode.NoContent);
                    }
                    catch
                    {
                        throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.Conflict));
                    }
                }
                else
                {
                    entity = new Product();
                    entity.ID = updatedProduct.ID;
                    entity.Name = updatedProduct.Name;
                    entity.Quantity = updatedProduct.Quantity;
                    entity.Price = updatedProduct.Price;
                    entity.ReleaseDate = updatedProduct.ReleaseDate;
                    proservice.Products.AddObject(entity);
                    proservice.SaveChanges();
                    response = Request.CreateResponse(HttpStatusCode.Created,updatedProduct);
                    string uri = Url.Route(null, new { id = updatedProduct.ID });
                    response.Headers.Location = new Uri(Request.RequestUri, uri);
                }

            }
            else { 
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadRequest));
            }
            return response;


        }

        //PUT /api/products/[id] accepts a list of MyProducts to replace the products at the given list of ids. if an ID doesn exist, create the product
        public HttpResponseMessage Put([FromUri] IEnumerable<int> index, IEnumerable<MyProduct> updatedProducts)
        {
            var proservice = new ProductsEntities();
            Request.RegisterForDispose(proservice);
            List<MyProduct> result = new List<MyProduct>();
            bool create = false;
            if (ModelState.IsValid)
            {
                foreach (MyProduct updatedProduct in updatedProducts) {
                    Product entity = proservice.Products.Where(o => o.ID == updatedProduct.ID).FirstOrDefault();
                    if (entity!=null)
                    {
                        entity.ID = updatedProduct.ID;
                        entity.Name = updatedProduct.Name;
                        entity.Price = updatedProduct.Price;
                        entity.Quantity = updatedProduct.Quantity;
                        entity.ReleaseDate = updatedProduct.ReleaseDate;
                    }
                    else { 
                        create = true;
                        entity = new Product();
                        entity.ID = updatedProduct.ID;
                        entity.Name = updatedProduct.Name;
                        entity.Quantity = updatedProduct.Quantity;
                        entity.Price = updatedProduct.Price;
                        entity.ReleaseDate = updatedProduct.ReleaseDate;
                        proservice.Products.AddObject(entity);
                        result.Add(updatedProduct);
                    }

                }

                try
                {
                    proservice.SaveChanges();
                    if (!create) {
                        return new HttpResponseMessage(HttpStatusCode.NoContent);
                    }
                }
                catch
                {
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.Conflict));
                }

                var response = Request.CreateResponse(HttpStatusCode.Created, result);
                string uri = Url.Route(null, new { id = result.First().ID });
                response.Headers.Location = new Uri(Request.RequestUri, uri);
                return response;
            }
            else
            {
                //return http bad request in the event of no valiud entry
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadRequest));
            }
        }

        //deletes by a single ID number
        public HttpResponseMessage Delete(int id)
        {
            var proservice = new ProductsEntities();
            Request.RegisterForDispose(proservice);
            
            if (ModelState.IsValid)
            {
                MyProduct copy = new MyProduct();
                Product entity = proservice.Products.Where(p => p.ID == id).FirstOrDefault();
                if (entity == null)
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
                copy.ID = entity.ID;
                copy.Name = entity.Name;
                copy.Price = entity.Price;
                copy.Quantity = entity.Quantity;
                copy.ReleaseDate = entity.ReleaseDate;

                try
                {
                    proservice.Products.DeleteObject(entity);
                    proservice.SaveChanges();
                }
                catch
                {
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.Conflict));
                }
                
                return Request.CreateResponse(HttpStatusCode.OK, copy);
            }
            else
            {
                //return http bad request in the event of no valiud entry
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadRequest));
            }

        }

        //Deletes any products given the list of product IDs that exists. Returns a list of the Deleted MyProducts
        public HttpResponseMessage Delete([FromUri] IEnumerable<int> index)
        {
            var proservice = new ProductsEntities();
            Request.RegisterForDispose(proservice);
            List<MyProduct> result = new List<MyProduct>();
            if (ModelState.IsValid)
            {
                foreach (int i  in index) {
                    MyProduct copy = new MyProduct();
                    Product entity = proservice.Products.Where(p => p.ID == i).FirstOrDefault();
                    if (entity == null)
                        continue;
                    copy.ID = entity.ID;
                    copy.Name = entity.Name;
                    copy.Price = entity.Price;
                    copy.Quantity = entity.Quantity;
                    copy.ReleaseDate = entity.ReleaseDate;
                    proservice.Products.DeleteObject(entity);
                    result.Add(copy);
                }

                try
                {
                    proservice.SaveChanges();
                }
                catch
                {
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.Conflict));
                }

                return Request.CreateResponse(HttpStatusCode.OK, result);
            }
            else
            {
                //return http bad request in the event of no valiud entry
                throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.BadRequest));
            }
        }
    }
}
