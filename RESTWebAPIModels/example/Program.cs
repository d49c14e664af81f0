/*
 * Seeds the SQLite employee database that sits beside the executable, then reads it back. The
 * arguments are checked first. The database file is built from Employees.sql only when it does not
 * exist yet. One EmployeesEntities context then inserts the new rows, and a second context, opened
 * after SaveChanges, lists every stored employee from the store.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace RESTWebAPI.Models.Example
{
    // Adds the employees named on the command line (a name and an age each), each with one vacation,
    // then reads every employee back with the vacations that employee.Vacations reaches.
    public class Program
    {
        public static int Main(string[] args)
        {
            // Needs an even count of arguments, with every second one an integer. "Ann 30 Bob"
            // fails on the count and "Ann x" fails on the age. No arguments at all passes, and the
            // program then only lists existing rows.
            if (args.Length % 2 != 0 || args.Where((arg, i) => i % 2 == 1).Any(arg => !int.TryParse(arg, out _)))
            {
                Console.Error.WriteLine("usage: Example.exe NAME AGE [NAME AGE ...]");
                return 1;
            }

            var folder = AppDomain.CurrentDomain.BaseDirectory;
            var database = Path.Combine(folder, "Employees.db");
            if (!File.Exists(database))
                using (var connection = new SQLiteConnection("Data Source=" + database))
                {
                    connection.Open();
                    new SQLiteCommand(File.ReadAllText(Path.Combine(folder, "Employees.sql")), connection).ExecuteNonQuery();
                }

            using (var employees = new EmployeesEntities())
            {
                // New keys continue from the largest stored ID, or from 0 on an empty table.
                // ToList comes before DefaultIfEmpty and Max, so the maximum is taken in memory.
                int id = employees.Employees.Select(e => e.ID).ToList().DefaultIfEmpty(0).Max();
                int vacationID = employees.Vacations.Select(v => v.ID).ToList().DefaultIfEmpty(0).Max();
                for (int i = 0; i < args.Length; i += 2)
                {
                    var employee = EmployeeEntity.CreateEmployee(++id, args[i], int.Parse(args[i + 1]));
                    // Each vacation starts id weeks from today and lasts five days. With two
                    // stored employees, the next one gets id 3 and a vacation from today+21 to
                    // today+26.
                    var from = DateTime.Today.AddDays(7 * id);
                    employee.Vacations.Add(VacationEntity.CreateVacation(++vacationID, id, from, from.AddDays(5)));
                    employees.AddToEmployees(employee);
                }
                employees.SaveChanges();
            }

            using (var employees = new EmployeesEntities())
            {
                foreach (var employee in employees.Employees.ToList())
                {
                    Console.WriteLine("{0} {1}, age {2}", employee.ID, employee.Name, employee.Age);
                    foreach (var vacation in employee.Vacations)
                        Console.WriteLine("    vacation {0}: {1:yyyy-MM-dd} to {2:yyyy-MM-dd}", vacation.ID, vacation.From, vacation.To);
                }
            }
            return 0;
        }
    }
}
