/*
 * Runs DBAccess against the test database's tabagvcar table. The tests cover plain and
 * parameterised SQL, readers, text and binary columns, batched transactions, stored procedures and
 * paging. xUnit builds a new instance for every test, so the constructor empties the table before
 * each one. The tests can therefore count rows and compare ids without seeing rows left by earlier
 * tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using CALNERO.Data;
using Xunit;

namespace Backend.Tests
{
    public class DBAccessTests
    {
        public DBAccessTests()
        {
            DBAccess.ExecuteSql("delete from tabagvcar");
        }

        private static List<MyParameter> Parameters(params MyParameter[] parameters)
        {
            return new List<MyParameter>(parameters);
        }

        /// <summary>
        /// The where text is pasted into the SQL as it is. Callers pass fixed literals only.
        /// </summary>
        private static int Count(string where)
        {
            return FormatCom.ToInt(DBAccess.ExecuteScalar("select count(*) from tabagvcar where " + where));
        }

        [Fact]
        public void SqlWithAndWithoutParameters()
        {
            // InsertSql returns the new row's id. The second insert passes a value containing an
            // apostrophe as a bound parameter, so the quote reaches the column unchanged.
            int first = DBAccess.InsertSql("insert into tabagvcar(aGVNo, iState) values ('A1', 1)");
            int second = DBAccess.InsertSql("insert into tabagvcar(aGVNo, iState) values (@no, @state)",
                Parameters(new MyParameter("no", DbType.String, "A'2"), new MyParameter("state", DbType.Int32, 2)));
            // Consecutive inserts get consecutive ids. GetMaxID returns one past the largest id:
            // with ids 7 and 8 it gives 9.
            Assert.Equal(first + 1, second);
            Assert.Equal(second + 1, DBAccess.GetMaxID("id", "tabagvcar"));

            // ExecuteSql returns the number of affected rows, both for concatenated SQL and for
            // bound parameters.
            Assert.Equal(1, DBAccess.ExecuteSql("update tabagvcar set isRun = 3 where id = " + first));
            Assert.Equal(1, DBAccess.ExecuteSql("update tabagvcar set isRun = @run where aGVNo = @no",
                Parameters(new MyParameter("run", DbType.Int32, 3), new MyParameter("no", DbType.String, "A'2"))));
            Assert.Equal(2, Count("isRun = 3"));
            // The scalar comes back as the column's own string, apostrophe included.
            Assert.Equal("A'2", DBAccess.ExecuteScalar("select aGVNo from tabagvcar where id = @id",
                Parameters(new MyParameter("id", DbType.Int32, second))));

            Assert.Equal(2, DBAccess.Query("select * from tabagvcar").Tables[0].Rows.Count);
            DataSet ds = DBAccess.Query("select aGVNo from tabagvcar where iState = @state", Parameters(new MyParameter("state", DbType.Int32, 2)));
            Assert.Equal("A'2", ds.Tables[0].Rows[0]["aGVNo"]);
            // Disposing the reader ends each using block. The first reader is ordered by id, so
            // its first row is the A1 insert.
            using (IDataReader reader = DBAccess.QueryReader("select aGVNo from tabagvcar order by id"))
            {
                Assert.True(reader.Read());
                Assert.Equal("A1", reader.GetString(0));
            }
            using (IDataReader reader = DBAccess.QueryReader("select iState from tabagvcar where id = @id", Parameters(new MyParameter("id", DbType.Int32, second))))
            {
                Assert.True(reader.Read());
                Assert.Equal(2, reader.GetInt32(0));
            }

            // Now is read from the database and must sit within a minute of the local clock.
            Assert.InRange(DBAccess.Now, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
            // NowStr is an SQL expression for the current time, so it can be compared inside a
            // query; the comparison returns 1.
            Assert.Equal(1, FormatCom.ToInt(DBAccess.ExecuteScalar("select " + DBAccess.NowStr + " > '2000-01-01'")));
            // DateStr writes yyyy-MM-dd HH:mm:ss with 24-hour time.
            Assert.Equal("2024-02-29 13:05:09", DBAccess.DateStr(new DateTime(2024, 2, 29, 13, 5, 9)));
        }

        [Fact]
        public void EmptyResultsAndBadSql()
        {
            // On an empty table GetMaxID gives 1, and ExecuteScalar with no row gives null.
            Assert.Equal(1, DBAccess.GetMaxID("id", "tabagvcar"));
            Assert.Null(DBAccess.ExecuteScalar("select aGVNo from tabagvcar"));
            // Errors from bad SQL reach the caller from reader, query and execute alike.
            Assert.ThrowsAny<Exception>(() => DBAccess.QueryReader("select nosuch from tabagvcar"));
            Assert.ThrowsAny<Exception>(() => DBAccess.Query("select nosuch from tabagvcar"));
            Assert.ThrowsAny<Exception>(() => DBAccess.ExecuteSql("update nosuch set a = 1"));
            // An empty string and a null date both format as the 1970-01-01 midnight value.
            Assert.Equal("1970-01-01 00:00:00", DBAccess.DateStr(""));
            Assert.Equal("1970-01-01 00:00:00", DBAccess.DateStr((DateTime?)null));
        }

        [Fact]
        public void TextAndBinaryFields()
        {
            // The table is created here if absent and emptied each time. It holds one row with id
            // 1 for the updates below.
            DBAccess.ExecuteSql("create table if not exists t_test_content (id int primary key, content longtext, image1 longblob)");
            DBAccess.ExecuteSql("delete from t_test_content");
            DBAccess.ExecuteSql("insert into t_test_content (id) values (1)");
            // 70000 characters of 文 exceed what a plain TEXT column holds, which is why the column
            // is longtext.
            string text = new string('文', 70000);
            byte[] image = new byte[] { 0, 255, 1, 39, 92, 0 };

            // This ExecuteSql overload binds the single string to @content; ExecuteSqlInsertImg
            // binds the byte array to @image1. Each returns the affected row count.
            Assert.Equal(1, DBAccess.ExecuteSql("update t_test_content set content = @content where id = 1", text));
            Assert.Equal(1, DBAccess.ExecuteSqlInsertImg("update t_test_content set image1 = @image1 where id = 1", image));

            DataRow row = DBAccess.Query("select content, image1 from t_test_content where id = 1").Tables[0].Rows[0];
            Assert.Equal(text, row["content"]);
            // Both values must come back exactly, the byte array compared element by element.
            Assert.Equal(image, (byte[])row["image1"]);
        }

        [Fact]
        public void TransactionsAreAllOrNothing()
        {
            // A list runs as one transaction and returns true or false instead of throwing. The
            // empty entry in the middle still lets both inserts land.
            Assert.True(DBAccess.ExecuteSql(new List<string> { "insert into tabagvcar(aGVNo) values ('T1')", "", "insert into tabagvcar(aGVNo) values ('T2')" }));
            Assert.Equal(2, Count("aGVNo like 'T%'"));
            // The bad second statement undoes the T3 insert that ran before it.
            Assert.False(DBAccess.ExecuteSql(new List<string> { "insert into tabagvcar(aGVNo) values ('T3')", "insert into nosuch values (1)" }));
            Assert.Equal(0, Count("aGVNo = 'T3'"));

            // A Hashtable maps each SQL text to its parameter list. Its order is not defined, so
            // the two statements here do not depend on each other.
            Hashtable ok = new Hashtable
            {
                { "insert into tabagvcar(aGVNo) values (@no)", Parameters(new MyParameter("no", DbType.String, "H1")) },
                { "update tabagvcar set iState = @state where aGVNo = 'T1'", Parameters(new MyParameter("state", DbType.Int32, 5)) }
            };
            Assert.True(DBAccess.ExecuteSql(ok));
            // 2 = the new H1 row plus the earlier T1 row, now updated to state 5.
            Assert.Equal(2, Count("aGVNo = 'H1' or iState = 5"));
            Hashtable failing = new Hashtable
            {
                { "insert into tabagvcar(aGVNo) values (@no)", Parameters(new MyParameter("no", DbType.String, "H2")) },
                { "insert into tabagvcar(nosuch) values (@no)", Parameters(new MyParameter("no", DbType.String, "H3")) }
            };
            Assert.False(DBAccess.ExecuteSql(failing));
            // The failing column rolls back H2 as well.
            Assert.Equal(0, Count("aGVNo in ('H2', 'H3')"));

            // Statements that rest on each other run in the order they were added.
            OrderedDictionary ordered = new OrderedDictionary
            {
                { "insert into tabagvcar(aGVNo) values (@no)", Parameters(new MyParameter("no", DbType.String, "O1")) },
                { "update tabagvcar set iState = 6 where aGVNo = @no", Parameters(new MyParameter("no", DbType.String, "O1")) }
            };
            // The update finds O1 only because the insert ran first in the same transaction.
            Assert.True(DBAccess.ExecuteSql(ordered));
            Assert.Equal(1, Count("aGVNo = 'O1' and iState = 6"));
        }

        [Fact]
        public void StoredProcedures()
        {
            // MariaDB's create or replace procedure lets every run redefine the four procedures.
            // The add procedure reports the new id through an OUT parameter named ReturnValue.
            DBAccess.ExecuteSql("create or replace procedure sp_test_agv_add(in p_no varchar(50), out ReturnValue decimal(10,0)) begin insert into tabagvcar(aGVNo) values (p_no); set ReturnValue = last_insert_id(); end");
            DBAccess.ExecuteSql("create or replace procedure sp_test_agv_list(in p_no varchar(50)) begin select id, aGVNo from tabagvcar where aGVNo = p_no; end");
            DBAccess.ExecuteSql("create or replace procedure sp_test_agv_note(in content text) begin update tabagvcar set aGVSite = content; end");
            DBAccess.ExecuteSql("create or replace procedure sp_test_agv_clear() begin delete from tabagvcar; end");

            // ExecuteSpReturnId returns that ReturnValue as a decimal, which must equal the
            // largest id in the table.
            decimal id = DBAccess.ExecuteSpReturnId("sp_test_agv_add", Parameters(new MyParameter("p_no", DbType.String, "P1")));
            Assert.Equal(FormatCom.ToInt(DBAccess.ExecuteScalar("select max(id) from tabagvcar")), (int)id);
            int rows = 0;
            // This overload takes the output parameter separately, returns its value (the next id)
            // and reports through the ref argument.
            object second = DBAccess.ExecuteSp("sp_test_agv_add", Parameters(new MyParameter("p_no", DbType.String, "P2")), new MyParameter("ReturnValue", DbType.Decimal, 10, null), ref rows);
            Assert.Equal(id + 1, Convert.ToDecimal(second));
            // The output parameter can also be passed in the list with Direction set to Output;
            // this call returns 1.
            Assert.Equal(1, DBAccess.ExecuteSp("sp_test_agv_add", Parameters(new MyParameter("p_no", DbType.String, "P3"),
                new MyParameter("ReturnValue", DbType.Decimal, 10, null) { Direction = ParameterDirection.Output })));

            // ExecuteScalarSp gives the first column of the first row, here the id of P1.
            Assert.Equal(id, Convert.ToDecimal(DBAccess.ExecuteScalarSp("sp_test_agv_list", Parameters(new MyParameter("p_no", DbType.String, "P1")))));
            Assert.Equal("P2", DBAccess.QuerySp("sp_test_agv_list", Parameters(new MyParameter("p_no", DbType.String, "P2"))).Tables[0].Rows[0]["aGVNo"]);
            using (IDataReader reader = DBAccess.QueryReaderSp("sp_test_agv_list", Parameters(new MyParameter("p_no", DbType.String, "P3"))))
            {
                Assert.True(reader.Read());
                // Column 1 of the procedure's select is aGVNo.
                Assert.Equal("P3", reader.GetString(1));
            }
            // The single string is bound to the procedure's content argument. Since the update has
            // no where, all three rows P1 to P3 change.
            DBAccess.ExecuteSqlSp("sp_test_agv_note", "note");
            Assert.Equal(3, Count("aGVSite = 'note'"));
            DBAccess.ExecuteSp("sp_test_agv_clear");
            Assert.Equal(0, Count("1 = 1"));
        }

        [Fact]
        public void PagingGivesThePageAndTheTotal()
        {
            // G1, G3 and G5 get iState 1, while G2 and G4 get 0.
            for (int i = 1; i <= 5; i++)
            {
                DBAccess.ExecuteSql("insert into tabagvcar(aGVNo, iState) values ('G" + i + "', " + (i % 2) + ")");
            }
            int allCount = 0;
            // Arguments are page size, then page index. Three rows match iState = 1; in descending
            // order they are G5, G3, G1, so page 2 of size 2 holds only G1.
            DataSet page = DBAccess.Query("tabagvcar", 2, 2, "iState = 1", "aGVNo", "desc", ref allCount);
            Assert.Equal(3, allCount);
            Assert.Equal(new object[] { "G1" }, RowValues(page, "aGVNo"));

            // Without a direction the order is ascending: G1, G2 fill page 1.
            page = DBAccess.Query("tabagvcar", 2, 1, "", "aGVNo", ref allCount);
            Assert.Equal(5, allCount);
            Assert.Equal(new object[] { "G1", "G2" }, RowValues(page, "aGVNo"));

            // With no where and no order, page 3 of size 2 holds the fifth row alone.
            page = DBAccess.Query("tabagvcar", 2, 3, ref allCount);
            Assert.Equal(new object[] { "G5" }, RowValues(page, "aGVNo"));
        }

        private static object[] RowValues(DataSet ds, string column)
        {
            List<object> values = new List<object>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                values.Add(row[column]);
            }
            return values.ToArray();
        }
    }
}
