/*
 * Runs the generic Orm against a live database through its entity classes: insert, update, delete,
 * lookups by key, by where text and through views, paging with a total count, and the hand-built
 * SQL text forms. The constructor signs in an operator and empties tabagvcar before each test, so
 * counts and orderings don't depend on rows left by another test. The Insert helper puts a single
 * quote into netAddress, so each round trip also checks that quoted values come back intact. The
 * last tests use other entity classes and a keyed test table to show that each maps to its own
 * table and key column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CALNERO.Data;
using CALNERO.Entity;
using CALNERO.Entity.Api;
using CALNERO.Entity.CodeBuilder;
using CALNERO.Entity.Other;
using CALNERO.Entity.Vip;
using CALNERO.Entity.VIP;
using EC.Code;
using Xunit;

namespace Backend.Tests
{
    public class OrmTests
    {
        /// <summary>
        /// AGVCarEntity maps to tabagvcar, the table the constructor clears.
        /// </summary>
        private readonly Orm<AGVCarEntity> orm = new Orm<AGVCarEntity>();

        public OrmTests()
        {
            OperatorProvider.Provider.AddCurrent(new OperatorModel { UserId = "u1", UserName = "张三", PartOrg = "IT" });
            // Runs before each test, so every test starts with an empty table.
            DBAccess.ExecuteSql("delete from tabagvcar");
        }

        private int Insert(string no, int state)
        {
            // Insert returns the new row's key, which the tests pass to the key lookups.
            return orm.Insert(new AGVCarEntity { aGVNo = no, iState = state, netAddress = "n'" + no });
        }

        [Fact]
        public void EntityInsertUpdateDeleteAndFind()
        {
            int id = Insert("A1", 1);
            AGVCarEntity car = orm.FindEntity(id);
            Assert.Equal("n'A1", car.netAddress);
            car.isRun = 4;
            Assert.Equal(1, orm.Update(car));
            // FindEntity accepts the key as an int or as a string.
            Assert.Equal(4, orm.FindEntity(id.ToString()).isRun);
            Assert.Equal(id, orm.FindEntityByWhere("aGVNo = 'A1'").id);

            int second = Insert("A2", 2);
            // SelectEntityList takes a where text and an order text; an empty where matches all
            // rows.
            Assert.Equal(new[] { "A2", "A1" }, orm.SelectEntityList("", "aGVNo desc").ConvertAll(c => c.aGVNo));
            Assert.Equal(2, orm.Select().Rows.Count);
            Assert.Equal(1, orm.SelectSql("select * from tabagvcar where iState = 2").Rows.Count);
            Assert.Equal(1, orm.Delete(id));
            Assert.Equal(1, orm.Delete(second.ToString()));
            Insert("A3", 3);
            Assert.Equal(1, orm.DeleteAll("aGVNo = 'A3'"));
            // With no rows left, Select returns null rather than an empty table.
            Assert.Null(orm.Select());
        }

        [Fact]
        public void MissingRowsGiveNullOrEmpty()
        {
            // Single lookups give null for a missing row; the list forms differ, as
            // SelectEntityList gives an empty list but SelecEntityListFromView gives null.
            Assert.Null(orm.FindEntity(-1));
            Assert.Null(orm.FindEntity("-1"));
            Assert.Null(orm.FindEntityFromView(-1));
            Assert.Empty(orm.SelectEntityList("", ""));
            Assert.Null(orm.SelecEntityListFromView("", ""));
            // The paged form with no rows gives an empty list and a count of zero.
            Assert.Empty(orm.SelectEntityList("", 1, 10, out int count));
            Assert.Equal(0, count);
        }

        [Fact]
        public void ViewsAndPaging()
        {
            // i % 2 gives states 1, 0, 1, 0, 1 for V1 to V5, so V1, V3 and V5 have iState 1 and V2
            // and V4 have 0.
            for (int i = 1; i <= 5; i++)
            {
                Insert("V" + i, i % 2);
            }
            Assert.Equal(3, orm.SelectFromView("iState = 1").Rows.Count);
            Assert.Equal("V5", orm.SelectFromView("iState = 1", "aGVNo desc").Rows[0]["aGVNo"]);
            Assert.Equal("V2", orm.SelectEntityFromViewByWhere("aGVNo = 'V2'").aGVNo);
            Assert.Equal(new[] { "V3", "V5" }, orm.SelecEntityListFromView("iState = 1 and aGVNo > 'V1'", "aGVNo").ConvertAll(c => c.aGVNo));

            // Paging takes the page number, counted from 1, and then the page size: page 2 of size
            // 2 over V1, V3, V5 holds only V5, while count reports all 3 matches.
            List<AGVCarEntity> page = orm.SelectEntityList("iState = 1", 2, 2, out int count);
            Assert.Equal(3, count);
            Assert.Equal("V5", Assert.Single(page).aGVNo);
            // Page 1 of size 2 in descending order is V5, V4, so index 1 is V4; count covers all 5
            // rows.
            Assert.Equal("V4", orm.SelectEntityList("", "aGVNo desc", 1, 2, out count)[1].aGVNo);
            Assert.Equal(5, count);
            // Page 3 of size 2 over five rows holds only the fifth row.
            Assert.Equal(1, orm.Select("", 3, 2, out count).Rows.Count);
            Assert.Equal("V1", orm.Select("", "aGVNo", 1, 1, out count).Rows[0]["aGVNo"]);
            // The iState 0 rows are V2 and V4; page 2 of size 1 holds one of them, and in
            // descending order that row is V2.
            Assert.Equal(1, orm.SelectFromView("iState = 0", 2, 1, out count).Rows.Count);
            Assert.Equal(2, count);
            Assert.Equal("V2", orm.SelectFromView("iState = 0", "aGVNo desc", 2, 1, out count).Rows[0]["aGVNo"]);
            Assert.Equal(2, orm.SelecEntityListFromView("", 1, 2, out count).Count);
            // A key lookup on the table and one on the view give the same car.
            Assert.Equal(orm.FindEntity(orm.FindEntityByWhere("aGVNo = 'V4'").id).aGVNo, orm.FindEntityFromView(orm.FindEntityByWhere("aGVNo = 'V4'").id.ToString()).aGVNo);
        }

        [Fact]
        public void InsertAndUpdateSqlTextForms()
        {
            AGVCarEntity car = new AGVCarEntity { aGVNo = "S'1", iState = 7 };
            // InsertSql leaves out the key column id, doubles the single quote, and writes unset
            // strings as '' and unset ints as 0.
            Assert.Equal("Insert into tabagvcar(aGVNo,aGVSite,iState,isRun,netAddress,aGVAddress) values ('S''1','',7,0,'','')", orm.InsertSql(car));
            // DBAccess.InsertSql runs the text and returns the new key, which UpdateSql then needs
            // to find the row.
            car.id = DBAccess.InsertSql(orm.InsertSql(car));
            car.isRun = 2;
            Assert.Equal(1, orm.ExecuteSql(orm.UpdateSql(car)));
            Assert.Equal(2, orm.FindEntity(car.id).isRun);
            Assert.Equal("S'1", orm.FindEntity(car.id).aGVNo);
        }

        /// <summary>
        /// The key is the code property, stored in column keyed_code, while id is an auto-increment
        /// column that updates must leave alone.
        /// </summary>
        [TableName("t_test_keyed")]
        public class KeyedEntity
        {
            public int id { get; set; }
            [TableKey("key")]
            [FieldName("keyed_code", "String")]
            public string code { get; set; }
            public string keyedname { get; set; }
        }

        [Fact]
        public void KeyMappedToAnotherColumnAndIdLeftAlone()
        {
            // Creates the table if needed and empties it, since it is not among the tables the
            // constructor clears.
            DBAccess.ExecuteSql("create table if not exists t_test_keyed (id int auto_increment primary key, keyed_code varchar(20), keyedname varchar(50))");
            DBAccess.ExecuteSql("delete from t_test_keyed");
            Orm<KeyedEntity> keyed = new Orm<KeyedEntity>();
            int id = keyed.Insert(new KeyedEntity { code = "K1", keyedname = "a" });
            // Update finds the row by keyed_code; the text form below passes no id at all.
            Assert.Equal(1, keyed.Update(new KeyedEntity { id = id, code = "K1", keyedname = "b" }));
            Assert.Equal("b", keyed.FindEntity("K1").keyedname);
            // The text form leaves id alone too, as the parameter form does.
            Assert.Equal(1, keyed.ExecuteSql(keyed.UpdateSql(new KeyedEntity { code = "K1", keyedname = "c" })));
            // id is unchanged after the text update, so UpdateSql neither writes id nor uses it to
            // find the row.
            Assert.Equal(id, keyed.FindEntity("K1").id);
            // Delete and FindEntity take the key value "K1", not the id.
            Assert.Equal(1, keyed.Delete("K1"));
        }

        [Fact]
        public void EachEntityReadsAndWritesItsOwnTable()
        {
            ApiAutoSqlEntity api = new ApiAutoSqlEntity { sqlstring = "select 1", httpmethod = "GET" };
            api.Create();
            ApiAutoSqlEntity readApi = RoundTrip(api, (o, id) => o.FindEntity(id));
            Assert.Equal(new[] { "select 1", "GET", "张三" }, new[] { readApi.sqlstring, readApi.httpmethod, readApi.createusername });

            VipSaleProductEntity product = new VipSaleProductEntity { salename = "套餐", price = 12.5m, days = 30 };
            product.Create();
            VipSaleProductEntity readProduct = RoundTrip(product, (o, id) => o.FindEntity(id));
            Assert.Equal(12.5m, readProduct.price);
            // Create left modifydate null, and the round trip keeps it null.
            Assert.Null(readProduct.modifydate);
            // id is nullable on this entity, so .Value is needed.
            readProduct.Modify(readProduct.id.Value);
            new Orm<VipSaleProductEntity>().Update(readProduct);
            Assert.Equal("u1", new Orm<VipSaleProductEntity>().FindEntity(readProduct.id.Value).modifyuserid);

            FormLeaveEntity leave = new FormLeaveEntity { Reason = "病假", Num = 2, BeginDate = new DateTime(2026, 1, 5) };
            leave.Create();
            FormLeaveEntity readLeave = RoundTrip(leave, (o, id) => o.FindEntityByWhere("Reason = '病假'"));
            // The leave entity's Id is a 36-character string, so the int returned by Insert is not
            // used and the row is found by Reason instead.
            Assert.Equal(36, readLeave.Id.Length);
            Assert.Equal(new DateTime(2026, 1, 5), readLeave.BeginDate);
            readLeave.Num = 3;
            new Orm<FormLeaveEntity>().Update(readLeave);
            Assert.Equal(3, new Orm<FormLeaveEntity>().FindEntity(readLeave.Id).Num);

            // Two classes are named CodeBuilderDemoEntity in different namespaces; the full name
            // picks the Demo one.
            Assert.Equal("d", RoundTrip(new CALNERO.Entity.Demo.CodeBuilderDemoEntity { demoname = "d" }, (o, id) => o.FindEntity(id)).demoname);
            Assert.Equal("v", RoundTrip(new CodeBuilderDemoEntity { demoname = "v" }, (o, id) => o.FindEntity(id)).demoname);
            Assert.Equal("m", RoundTrip(new TableModuleEntity { modulename = "m" }, (o, id) => o.FindEntity(id)).modulename);
            Assert.Equal("c", RoundTrip(new AGVCarEntity { aGVNo = "c" }, (o, id) => o.FindEntity(id)).aGVNo);
            ORMTESTEntity test = new ORMTESTEntity { testName = "t" };
            test.Create();
            Assert.Equal("u1", RoundTrip(test, (o, id) => o.FindEntity(id)).createuserid);
        }

        /// <summary>
        /// Clears the whole table with the always-true where "1 = 1", inserts the entity and hands
        /// the returned key to find, so each entity is read back from its own table.
        /// </summary>
        private static T RoundTrip<T>(T entity, Func<Orm<T>, int, T> find) where T : class
        {
            Orm<T> entityOrm = new Orm<T>();
            entityOrm.DeleteAll("1 = 1");
            int id = entityOrm.Insert(entity);
            return find(entityOrm, id);
        }
    }
}
