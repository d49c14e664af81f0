// Part of the stand-in EF6 store provider for SQLite: writes SQLite SQL from the command trees
// that the models' jobs produce. Every value goes into the command as a parameter.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.SQLite;
using System.Linq;

namespace SQLiteEF6
{
    public class SqlGenerator
    {
        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " }
        };

        private readonly SQLiteCommand _command;
        private readonly Dictionary<string, string> _variables = new Dictionary<string, string>();

        public SqlGenerator(SQLiteCommand command)
        {
            _command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
                _command.Parameters.Add(new SQLiteParameter(parameter.Key));

            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Sql(query.Query);

            var modification = tree as DbModificationCommandTree;
            if (modification == null)
                throw new NotSupportedException(tree.GetType().Name);
            var table = Table(modification.Target.Expression);
            _variables[modification.Target.VariableName] = table;

            var insert = tree as DbInsertCommandTree;
            // Only inserts without a Returning clause are written here. Inserts that must read
            // generated values back reach the final throw, whereas the System.Data.SQLite EF6
            // generator supports them by reading the row back after the statement.
            if (insert != null && insert.Returning == null)
                return "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Column(c))) +
                    ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Value))) + ")";

            var update = tree as DbUpdateCommandTree;
            if (update != null && update.Returning == null)
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c) + " = " + Sql(c.Value))) +
                    " WHERE " + Sql(update.Predicate);

            var delete = tree as DbDeleteCommandTree;
            if (delete != null)
                return "DELETE FROM " + table + " WHERE " + Sql(delete.Predicate);

            throw new NotSupportedException(tree.GetType().Name);
        }

        private string Sql(DbExpression e)
        {
            var binary = e as DbBinaryExpression;
            string op;
            if (binary != null && Operators.TryGetValue(e.ExpressionKind, out op))
                return "(" + Sql(binary.Left) + op + Sql(binary.Right) + ")";
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + Table(e);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT *" + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Columns(project.Projection) + From(project.Input);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return "SELECT * FROM (" + Sql(limit.Argument) + ") LIMIT " + Sql(limit.Limit);
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.Not:
                    return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return Sql(property.Instance) + "." + Quote(property.Property.Name);
                case DbExpressionKind.VariableReference:
                    var name = ((DbVariableReferenceExpression)e).VariableName;
                    string variable;
                    return _variables.TryGetValue(name, out variable) ? variable : Quote(name);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var parameter = new SQLiteParameter("p" + _command.Parameters.Count, ((DbConstantExpression)e).Value);
                    _command.Parameters.Add(parameter);
                    return "@" + parameter.ParameterName;
                default:
                    // Every other kind, such as sorts, joins and function calls, throws in this
                    // stub, while the System.Data.SQLite EF6 generator translates them.
                    throw new NotSupportedException(e.ExpressionKind.ToString());
            }
        }

        private string GroupBy(DbGroupByExpression groupBy)
        {
            // Grouping keys are refused in this stub, whereas the System.Data.SQLite EF6 generator
            // writes GROUP BY for them.
            if (groupBy.Keys.Count > 0)
                throw new NotSupportedException("GroupBy with keys");
            _variables[groupBy.Input.GroupVariableName] = Quote(groupBy.Input.VariableName);
            var names = ((RowType)((CollectionType)groupBy.ResultType.EdmType).TypeUsage.EdmType).Properties;
            var columns = groupBy.Aggregates.Select((aggregate, i) =>
            {
                var function = aggregate as DbFunctionAggregate;
                // Only non-distinct COUNT is written here, whereas the System.Data.SQLite EF6
                // generator also handles aggregates such as SUM, MIN and MAX.
                if (function == null || function.Function.Name != "Count" || function.Distinct)
                    throw new NotSupportedException(function == null ? aggregate.GetType().Name : function.Function.Name);
                return "COUNT(" + Sql(function.Arguments[0]) + ") AS " + Quote(names[i].Name);
            });
            return "SELECT " + string.Join(", ", columns) + " FROM (" + Sql(groupBy.Input.Expression) + ") AS " + Quote(groupBy.Input.VariableName);
        }

        private string Columns(DbExpression projection)
        {
            var row = projection as DbNewInstanceExpression;
            if (row == null)
                throw new NotSupportedException(projection.ExpressionKind.ToString());
            var names = ((RowType)row.ResultType.EdmType).Properties;
            return string.Join(", ", row.Arguments.Select((argument, i) => Sql(argument) + " AS " + Quote(names[i].Name)));
        }

        private string From(DbExpressionBinding binding)
        {
            return " FROM (" + Sql(binding.Expression) + ") AS " + Quote(binding.VariableName);
        }

        private static string Table(DbExpression scan)
        {
            var set = ((DbScanExpression)scan).Target;
            return Quote(set.Table ?? set.Name);
        }

        private static string Column(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
