/*
 * Runs the IEeasyOrm instance from OrmFactory against tabagvcar and its view v_tabagvcar. The
 * tests cover CRUD, queries into entities, other classes and DataTables, paging, the licence check
 * on paging, shared transactions and stored procedures. Every test starts with an empty table and
 * with the procedure sp_test_agv_add in place. FindList returns an empty list where the view list
 * and DataTable queries return null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using CALNERO.Data;
using CALNERO.Entity;
using Xunit;

namespace Backend.Tests
{
    public class EasyOrmTests
    {
        /// <summary>
        /// xUnit makes a new test instance for every test, so each test gets its own ORM and a
        /// fresh constructor run.
        /// </summary>
        private readonly IEeasyOrm<AGVCarEntity> orm = OrmFactory.CreateOrm<AGVCarEntity>();

        public EasyOrmTests()
        {
            orm.DeleteByWhere("1 = 1");
            orm.ExecuteSql("create or replace procedure sp_test_agv_add(in p_no varchar(50), out ReturnValue decimal(10,0)) begin insert into tabagvcar(aGVNo) values (p_no); set ReturnValue = last_insert_id(); end");
        }

        private int Insert(string no, int state)
        {
            return orm.Insert(new AGVCarEntity { aGVNo = no, iState = state });
        }

        /// <summary>
        /// Not an entity: FindList2 binds query columns to any class by property name, and count(*)
        /// arrives as a long.
        /// </summary>
        private class CarNo
        {
            public string aGVNo { get; set; }
            public long total { get; set; }
        }

        [Fact]
        public void CrudThroughTheFactory()
        {
            Assert.Equal(new[] { "tabagvcar", "v_tabagvcar", "id" }, new[] { orm.TableName(), orm.ViewName(), orm.TableKey() });
            int id = Insert("E1", 1);
            AGVCarEntity car = orm.FindEntity(id);
            car.aGVSite = "s1";
            Assert.Equal(1, orm.Update(car));
            // FindEntity also takes the key as a string.
            Assert.Equal("s1", orm.FindEntity(id.ToString()).aGVSite);
            Assert.Equal(id, orm.FindEntityByWhere("aGVNo = 'E1'").id);

            int second = orm.InsertSql("insert into tabagvcar(aGVNo, iState) values (@no, 2)", new List<MyParameter> { new MyParameter("no", DbType.String, "E2") });
            Assert.Equal(id + 1, second);
            Assert.Equal(1, orm.ExecuteSql("update tabagvcar set isRun = @run where id = @id",
                new List<MyParameter> { new MyParameter("run", DbType.Int32, 9), new MyParameter("id", DbType.Int32, second) }));
            Assert.Equal(9, FormatCom.ToInt(orm.ExecuteScalar("select isRun from tabagvcar where id = " + second)));
            // FindList(where, order) with an empty where returns every row in the given order.
            Assert.Equal(new[] { "E2", "E1" }, orm.FindList("", "aGVNo desc").ConvertAll(c => c.aGVNo));

            List<CarNo> grouped = orm.FindList2<CarNo>("select aGVNo, count(*) as total from tabagvcar group by aGVNo order by aGVNo");
            Assert.Equal(new[] { "E1", "E2" }, grouped.ConvertAll(c => c.aGVNo));
            Assert.Equal(1, grouped[0].total);

            Assert.Equal(2, orm.FindDataTable("select * from tabagvcar").Rows.Count);
            Assert.Equal("E2", orm.FindDataTable("iState = 2", "").Rows[0]["aGVNo"]);
            // An empty where on the view still honours the aGVNo order, so E1 comes first.
            Assert.Equal("E1", orm.FindDataTableFromView("", "aGVNo").Rows[0]["aGVNo"]);
            Assert.Equal("E2", orm.FindListFromView<AGVCarEntity>("isRun = 9")[0].aGVNo);

            Assert.Equal(1, orm.Delete(id));
            Assert.Equal(1, orm.Delete(second.ToString()));
            // DeleteByWhere reports 0 affected rows once nothing is left.
            Assert.Equal(0, orm.DeleteByWhere("1 = 1"));
            Assert.Null(orm.FindEntity(id));
            // No rows: FindList gives an empty list, while FindListFromView gives null.
            Assert.Empty(orm.FindList("", ""));
            Assert.Null(orm.FindListFromView<AGVCarEntity>(""));
        }

        [Fact]
        public void PagingThroughSpBasePager()
        {
            for (int i = 1; i <= 5; i++)
            {
                Insert("P" + i, i % 2);
            }
            // Here the index comes before the size. P1, P3 and P5 have iState 1, so page 2 of size
            // 2 holds only P5, and the count is 3.
            List<AGVCarEntity> page = orm.FindList("iState = 1", 2, 2, out int count, "aGVNo");
            Assert.Equal(3, count);
            Assert.Equal("P5", Assert.Single(page).aGVNo);
            Assert.Equal("P1", orm.FindList("", 1, 1, out count)[0].aGVNo);
            Assert.Equal(5, count);
            // Page 1 of size 2 gives two rows, so the DataTable overload takes the same order of
            // arguments.
            Assert.Equal(2, orm.FindDataTable("", 1, 2, out count).Rows.Count);
            Assert.Equal("P2", orm.FindDataTableFromView("iState = 0", 1, 1, out count).Rows[0]["aGVNo"]);
            Assert.Equal(2, count);
            // P2 and P4 have iState 0; page 2 of size 1 under aGVNo order is P4.
            Assert.Equal("P4", orm.FindListFromView<AGVCarEntity>("iState = 0", 2, 1, out count, "aGVNo")[0].aGVNo);
            // No match gives a null table and a zero count.
            Assert.Null(orm.FindDataTable("iState = 7", 1, 2, out count));
            Assert.Equal(0, count);
        }

        [Fact]
        public void PagingIsRefusedOnceTheLicenceHasExpired()
        {
            Insert("L1", 1);
            DateTime expiry = DBUnit.OutDateTime;
            // An expiry a minute in the past makes the paged queries return empty or null with a
            // zero count. The finally block restores it so later tests are not affected.
            DBUnit.OutDateTime = DateTime.Now.AddMinutes(-1);
            try
            {
                Assert.Empty(orm.FindList("", 1, 10, out int count));
                Assert.Equal(0, count);
                Assert.Null(orm.FindDataTable("", 1, 10, out count));
                Assert.Null(orm.FindDataTableFromView("", 1, 10, out count));
            }
            finally
            {
                DBUnit.OutDateTime = expiry;
            }
            Assert.Single(orm.FindList("", 1, 10, out int again));
        }

        [Fact]
        public void TransactionsCommitAndRollBack()
        {
            IEeasyOrm<AGVCarEntity> committing = OrmFactory.CreateOrm<AGVCarEntity>();
            // BeginTrans returns the transaction. AddTrans lets a second instance run its SQL on
            // it, so one Commit covers both inserts.
            DbTransaction transaction = committing.BeginTrans();
            DbConnection connection = transaction.Connection;
            committing.Insert(new AGVCarEntity { aGVNo = "C1" });
            IEeasyOrm<AGVCarEntity> joined = OrmFactory.CreateOrm<AGVCarEntity>();
            joined.AddTrans(transaction);
            joined.ExecuteSql("insert into tabagvcar(aGVNo) values ('C2')");
            Assert.Equal(1, committing.Commit());
            // Commit returns 1 and leaves the transaction's connection closed.
            Assert.Equal(ConnectionState.Closed, connection.State);
            Assert.Equal(2, orm.FindList("aGVNo in ('C1', 'C2')", "").Count);

            IEeasyOrm<AGVCarEntity> rollingBack = OrmFactory.CreateOrm<AGVCarEntity>();
            rollingBack.BeginTrans();
            int inside = rollingBack.Insert(new AGVCarEntity { aGVNo = "R1" });
            // Reads and procedures of the same instance run inside its transaction.
            Assert.Equal("R1", rollingBack.FindEntity(inside).aGVNo);
            rollingBack.ExecuteProc("sp_test_agv_add", new List<MyParameter> { new MyParameter("p_no", DbType.String, "R2") });
            rollingBack.ExecuteSql("delete from tabagvcar");
            rollingBack.Rollback();
            Assert.Equal(new[] { "C1", "C2" }, orm.FindList("", "aGVNo").ConvertAll(c => c.aGVNo));

            // Once the transaction has ended, the same instance runs on its own connections again.
            committing.Insert(new AGVCarEntity { aGVNo = "C3" });
            rollingBack.Insert(new AGVCarEntity { aGVNo = "C4" });
            Assert.Equal(4, orm.FindList("", "").Count);
        }

        [Fact]
        public void StoredProcedures()
        {
            orm.ExecuteSql("create or replace procedure sp_test_agv_clear() begin delete from tabagvcar; end");

            // ExecuteProc returns the procedure's ReturnValue as an int, here the new row's id.
            int id = orm.ExecuteProc("sp_test_agv_add", new List<MyParameter> { new MyParameter("p_no", DbType.String, "S1") });
            Assert.Equal("S1", orm.FindEntity(id).aGVNo);
            int rows = 0;
            // With the output parameter passed separately, the value comes back as an object, and
            // the ref argument is set to 1.
            object second = orm.ExecuteProc("sp_test_agv_add", new List<MyParameter> { new MyParameter("p_no", DbType.String, "S2") },
                new MyParameter("ReturnValue", DbType.Decimal, 10, null), ref rows);
            Assert.Equal(id + 1, Convert.ToInt32(second));
            Assert.Equal(1, rows);
            orm.ExecuteProc("sp_test_agv_clear");
            Assert.Empty(orm.FindList("", ""));
        }
    }
}
