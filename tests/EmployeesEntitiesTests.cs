/*
 * Round-trips one employee with two vacations through EmployeesEntities on a fresh database.
 * Writing and reading use separate contexts, so the second context must load the employee and its
 * vacations from the store rather than from tracked objects.
 */
using System;
using System.Linq;
using RESTWebAPI.Models;
using Xunit;

namespace RESTWebAPI.Tests
{
    public class EmployeesEntitiesTests
    {
        [Fact]
        public void EmployeeWithTwoVacationsIsReadBackAsSaved()
        {
            // Points the context at the database just created by passing the entity connection
            // string directly, with the .csdl, .ssdl and .msl resources of the RESTWebAPIModels
            // assembly.
            var connection = "metadata=res://RESTWebAPIModels/RESTWebAPI.Models.Employees.csdl|res://RESTWebAPIModels/RESTWebAPI.Models.Employees.ssdl|res://RESTWebAPIModels/RESTWebAPI.Models.Employees.msl;" +
                "provider=System.Data.SQLite;provider connection string='Data Source=" + Database.Create("Employees.sql", "Employees.db") + "'";
            var from = new DateTime(2024, 7, 1);
            using (var employees = new EmployeesEntities(connection))
            {
                var employee = EmployeeEntity.CreateEmployee(1, "Ada", 36);
                employee.Vacations.Add(VacationEntity.CreateVacation(1, 1, from, from.AddDays(3)));
                employee.Vacations.Add(VacationEntity.CreateVacation(2, 1, from.AddMonths(2), from.AddMonths(2).AddDays(7)));
                employees.AddToEmployees(employee);
                employees.SaveChanges();
            }

            using (var employees = new EmployeesEntities(connection))
            {
                var employee = employees.Employees.Single();
                Assert.Equal("Ada", employee.Name);
                Assert.Equal(36, employee.Age);
                // Ordered by ID so the comparison does not depend on the order in which the rows
                // come back.
                var vacations = employee.Vacations.OrderBy(v => v.ID).ToList();
                Assert.Equal(new[] { from, from.AddMonths(2) }, vacations.Select(v => v.From));
                Assert.Equal(new[] { from.AddDays(3), from.AddMonths(2).AddDays(7) }, vacations.Select(v => v.To));
                // Each loaded vacation must refer back to the very employee instance that this
                // context loaded.
                Assert.All(vacations, v => Assert.Same(employee, v.Employee));
            }
        }
    }
}
