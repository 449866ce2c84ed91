/*
 * Checks that entity Create and Modify methods copy the signed-in operator, the current date and,
 * where given, the key into the audit fields of several entity classes. The constructor signs in
 * one operator before each test, and every assertion compares against that operator's values.
 */
using System;
using CALNERO.Entity.Api;
using CALNERO.Entity.CodeBuilder;
using CALNERO.Entity.Other;
using CALNERO.Entity.Vip;
using CALNERO.Entity.VIP;
using EC.Code;
using Xunit;

namespace Backend.Tests
{
    public class EntityTests
    {
        public EntityTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test; Create
            // and Modify read the operator from this provider.
            OperatorProvider.Provider.AddCurrent(new OperatorModel { UserId = "u1", UserName = "张三", PartOrg = "IT" });
        }

        [Fact]
        public void CreateAndModifyStampTheSignedInOperator()
        {
            ApiAutoSqlEntity api = new ApiAutoSqlEntity();
            api.Create();
            Assert.Equal(new[] { "u1", "张三", "IT" }, new[] { api.createuserid, api.createusername, api.partorg });
            Assert.Equal(DateTime.Today, api.createdate.Date);
            Assert.Null(api.modifyuserid);
            api.Modify();
            Assert.Equal(new[] { "u1", "张三" }, new[] { api.modifyuserid, api.modifyusername });

            ORMTESTEntity test = new ORMTESTEntity();
            test.Create();
            // ORMTESTEntity's Create fills the modify fields too, while ApiAutoSqlEntity's
            // modifyuserid stays null until Modify is called.
            Assert.Equal(new[] { "u1", "张三", "u1", "张三" }, new[] { test.createuserid, test.createusername, test.modifyuserid, test.modifyusername });
            Assert.Equal(DateTime.Today, test.modifydate.Date);

            FormLeaveEntity leave = new FormLeaveEntity();
            leave.Create();
            Assert.Equal("u1", leave.CreateUserId);

            VipSaleProductEntity product = new VipSaleProductEntity();
            product.Create();
            Assert.Equal("IT", product.partorg);
            Assert.Null(product.modifydate);
            // Modify with an argument both stamps the operator and sets the key, as the next two
            // asserts show.
            product.Modify(7);
            Assert.Equal(7, product.id);
            Assert.Equal("u1", product.modifyuserid);

            TableModuleEntity module = new TableModuleEntity();
            module.Modify(9);
            // TableModuleEntity's Modify sets the key even without a prior Create.
            Assert.Equal(9, module.id);
        }
    }
}
