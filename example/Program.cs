/*
 * Sets up log4net and a signed-in operator, then runs one full round on a single ApiAutoSqlEntity
 * through the ORM. The round inserts, reads, updates, pages and deletes, and prints the row after
 * each step. Each print reads the row back with FindEntity rather than reusing the object in
 * memory, so it shows what the database stored.
 */
using System;
using System.Collections.Generic;
using CALNERO.Data;
using CALNERO.Entity.Api;
using EC.Code;
using log4net.Config;

namespace Example
{
    /// <summary>
    /// Does the host's part (log4net, the signed-in operator), then uses the library on MariaDB.
    /// </summary>
    internal class Program
    {
        private static void Main()
        {
            XmlConfigurator.Configure();
            OperatorProvider.Provider.AddCurrent(new OperatorModel { UserId = "op01", UserName = "张三", PartOrg = "研发部" });

            IEeasyOrm<ApiAutoSqlEntity> orm = OrmFactory.CreateOrm<ApiAutoSqlEntity>();
            ApiAutoSqlEntity entity = new ApiAutoSqlEntity { module = "demo", method = "list", httpmethod = "GET", sqlstring = "select * from cb_apiautosql" };
            // Create is called before Insert, and Modify before Update, each on the entity about
            // to be written.
            entity.Create();
            int id = orm.Insert(entity);
            Print("inserted", orm.FindEntity(id));

            ApiAutoSqlEntity read = orm.FindEntity(id);
            Print("read", read);

            read.remark = "changed by the example";
            read.Modify();
            orm.Update(read);
            Print("updated", orm.FindEntity(id));

            // Asks for page 1 with 10 rows and an empty where. The printed count is the total from
            // the out argument, not the size of the page.
            List<ApiAutoSqlEntity> page = orm.FindList("", 1, 10, out int count);
            Console.WriteLine("paged: page 1 of " + count + " rows");
            page.ForEach(row => Print("  row", row));

            orm.Delete(id);
            // FindEntity yields null once the row is gone, which decides which of the two messages
            // is printed.
            Console.WriteLine("deleted: id " + id + (orm.FindEntity(id) == null ? " is gone" : " is still there"));
            LogUnit.Info("example finished");
        }

        private static void Print(string what, ApiAutoSqlEntity e)
        {
            Console.WriteLine(what + ": id=" + e.id + " module=" + e.module + " method=" + e.method + " remark=" + e.remark
                + " created by " + e.createusername + " (" + e.createuserid + ", " + e.partorg + ") at " + DateUnit.FormatDateTime(e.createdate)
                + ", modified by " + e.modifyusername);
        }
    }
}
