/*
 * Checks how mapping attributes on entity classes become table, view, key and column names, and
 * the defaults used when a class has none; DBUnit's row checks, date-range SQL fragments and
 * expiry switch are tested too. The private Unmapped class carries field attributes but no table
 * attributes, so it shows the defaults.
 */
using System;
using System.Data;
using CALNERO.Entity.Api;
using CALNERO.Entity.VIP;
using Xunit;

namespace Backend.Tests
{
    public class MappingTests
    {
        /// <summary>
        /// No table, view or key attribute here; Name has field-level attributes only and Count has
        /// none.
        /// </summary>
        private class Unmapped
        {
            [FieldName("user_name", "String")]
            [FieldRemark("名字")]
            [OPCName("opc1")]
            public string Name { get; set; }

            public int? Count { get; set; }
        }

        [Fact]
        public void AttributesNameTheTableViewAndKey()
        {
            Orm<ApiAutoSqlEntity> orm = new Orm<ApiAutoSqlEntity>();
            // Here the view name is the table name with "v_" in front, and the key column is "id".
            Assert.Equal("cb_apiautosql", orm.TableName());
            Assert.Equal("v_cb_apiautosql", orm.ViewName());
            Assert.Equal("id", orm.TableKey());
            Assert.Equal("vip_vipsaleproduct", EntityAttribute.GetTableName<VipSaleProductEntity>());
            // GetFieldType gives the CLR type name, such as "Decimal" here and "Int32" below for
            // an int?, so a nullable property reports its underlying type.
            Assert.Equal("Decimal", EntityAttribute.GetFieldType(typeof(VipSaleProductEntity).GetProperty("price")));
            Assert.True(EntityAttribute.IsTableKey(typeof(VipSaleProductEntity).GetProperty("id")));
            Assert.Equal("m1", EntityAttribute.GetPropertyValue(new ApiAutoSqlEntity { module = "m1" }, "module"));
            // Asking for a property that does not exist gives null rather than throwing.
            Assert.Null(EntityAttribute.GetPropertyValue(new ApiAutoSqlEntity(), "nosuch"));
        }

        [Fact]
        public void UnmappedClassGetsDefaultNamesAndFieldAttributes()
        {
            // Without a table attribute the table defaults to "tab" plus the class name, the view
            // to "v_" plus the class name, and there is no key.
            Assert.Equal("tabUnmapped", EntityAttribute.GetTableName<Unmapped>());
            Assert.Equal("v_Unmapped", EntityAttribute.GetViewName<Unmapped>());
            Assert.Null(EntityAttribute.GetTebleKey<Unmapped>());
            var name = typeof(Unmapped).GetProperty("Name");
            var count = typeof(Unmapped).GetProperty("Count");
            Assert.Equal("user_name", EntityAttribute.GetFieldName(name));
            Assert.Equal("名字", EntityAttribute.GetFieldRemark(name));
            Assert.Equal("opc1", EntityAttribute.GetOPCName(name));
            // A property without FieldName maps to its own name and has an empty remark.
            Assert.Equal("Count", EntityAttribute.GetFieldName(count));
            Assert.Equal("", EntityAttribute.GetFieldRemark(count));
            Assert.Equal("Int32", EntityAttribute.GetFieldType(count));
        }
    }

    public class DBUnitTests
    {
        [Fact]
        public void HasRow()
        {
            DataTable table = new DataTable();
            // HasRow is false for null, for a table without rows and for a data set without
            // tables; it turns true once a table holds a row.
            Assert.False(DBUnit.HasRow((DataTable)null));
            Assert.False(DBUnit.HasRow(table));
            Assert.False(DBUnit.HasRow(new DataSet()));
            table.Columns.Add("a");
            table.Rows.Add("1");
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            Assert.True(DBUnit.HasRow(table));
            Assert.True(DBUnit.HasRow(ds));
        }

        [Fact]
        public void DateTimeBetweenWidensTheRange()
        {
            // With true the end date is cut to its day and moved to the next midnight, so
            // "2024-01-31 10:00" becomes "2024-02-01 00:00:00" and the whole last day is included;
            // with false the start moves back a day instead and the end keeps its time.
            Assert.Equal(" and  d  Between '2024-01-01 00:00:00' and '2024-02-01 00:00:00' ",
                DBUnit.DateTimeBetween("and", "d", "2024-01-01", "2024-01-31 10:00", true));
            Assert.Equal(" and  d  Between '2023-12-31 00:00:00' and '2024-01-31 10:00:00' ",
                DBUnit.DateTimeBetween("and", "d", "2024-01-01", "2024-01-31 10:00", false));
            // This form widens the end the same way but uses strict > and <, so a row stamped
            // exactly at the start midnight is not matched.
            Assert.Equal(" and  d  > '2024-01-01 00:00:00' and  d  < '2024-02-01 00:00:00' ",
                DBUnit.DateTimeBetweenNoBetween("and", "d", "2024-01-01", "2024-01-31 10:00"));
            // An empty start or end date drops the whole condition.
            Assert.Equal("", DBUnit.DateTimeBetween("and", "d", "", "2024-01-31", true));
            Assert.Equal("", DBUnit.DateTimeBetweenNoBetween("and", "d", "2024-01-01", ""));
        }

        [Fact]
        public void DBCanUsedUntilTheExpiry()
        {
            // OutDateTime is static and shared by all tests, so it is restored in finally;
            // DBCanUsed turns false once the expiry is in the past.
            DateTime expiry = DBUnit.OutDateTime;
            try
            {
                Assert.True(DBUnit.DBCanUsed());
                DBUnit.OutDateTime = DateTime.Now.AddMinutes(-1);
                Assert.False(DBUnit.DBCanUsed());
            }
            finally
            {
                DBUnit.OutDateTime = expiry;
            }
        }
    }
}
