/*
 * Tests the customer data access class. NewCustomer inserts an audited live customer, AddressRow
 * builds the one-row address table that means takes, and AddAddress writes raw address rows with a
 * chosen Default flag. The tests cover setting consignee and address through means, rollback when
 * the address write fails, hiding disabled customers, which address the paged list shows, and
 * renaming a login.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LANVATO.DAL;
using LANVATO.DBUtility;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class T_CustomerTests
    {
        private static int NewCustomer(int userId, string name, int auditor)
        {
            return new T_Customer().Add(new LANVATO.Model.T_Customer
            {
                UserId = userId, CustomerName = name, Tel = "100", Auditor = auditor, AuditState = 1, CreateTime = DateTime.Now, State = 0
            });
        }

        private static DataTable AddressRow(int customerId, string address, object addressId)
        {
            DataTable tab = new DataTable();
            // Values are added positionally, so they must match this column order. cuaID is null
            // for a new address, or the existing address ID when updating one.
            foreach (string c in new[] { "ID", "Address", "Longitude", "Latitude", "cuaID" }) tab.Columns.Add(c);
            tab.Rows.Add(customerId, address, "120.1", "30.2", addressId);
            return tab;
        }

        private static void AddAddress(int customerId, string address, int defaultState)
        {
            DbHelperSQL.ExecuteSql("insert into T_CustomerAddress(CustomerId,Address,CreateTime,[Default],State) values(@c,@a,getdate(),@d,0)",
                new SqlParameter("@c", customerId), new SqlParameter("@a", address), new SqlParameter("@d", defaultState));
        }

        [Fact]
        public void ConsigneeAndAddressAreSetShownPagedAndDisabled()
        {
            string g = Guid.NewGuid().ToString("N");
            int auditor = TestRows.NewUser("审核" + g);
            int userId = TestRows.NewUser("u" + g);
            int other = TestRows.NewUser("v" + g);
            var dal = new T_Customer();
            int id = NewCustomer(userId, "旧", auditor);
            NewCustomer(other, "别人", auditor);

            // With mode 1 and a null cuaID, means saves the consignee and adds an address. With
            // mode 2 and the cuaID read back from GetCusModel, it updates that address in place,
            // so there is still one row for the same customer.
            Assert.True(dal.means(new LANVATO.Model.T_Customer { UserId = userId, CustomerName = "张三", Sex = "男", Tel = "13800000000" }, AddressRow(id, "一路1号", null), 1));
            DataTable cus = dal.GetCusModel(userId);
            Assert.Equal("张三", cus.Rows[0]["CustomerName"]);
            Assert.Equal("13800000000", cus.Rows[0]["Tel"]);
            Assert.Equal("一路1号", cus.Rows[0]["address"]);

            Assert.True(dal.means(new LANVATO.Model.T_Customer { UserId = userId, CustomerName = "张三", Sex = "男", Tel = "13800000000" }, AddressRow(id, "二路2号", cus.Rows[0]["cuaID"]), 2));
            cus = dal.GetCusModel(userId);
            Assert.Single(cus.Rows);
            Assert.Equal(id, (int)cus.Rows[0]["ID"]);
            Assert.Equal("二路2号", cus.Rows[0]["address"]);

            int total;
            // The filter joins customers to users and keeps just these two users. Page size 1,
            // page 1 in tc.ID order gives the customer created first; Uname is the auditor's name.
            DataTable page = dal.GetAllCus("tc.ID", " and tc.UserId=tu.ID and tu.UserName in ('u" + g + "','v" + g + "')", 1, 1, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(id, (int)page.Rows[0]["tcID"]);
            Assert.Equal("u" + g, page.Rows[0]["tuName"]);
            Assert.Equal("审核" + g, page.Rows[0]["Uname"]);
            Assert.Equal("二路2号", page.Rows[0]["cAddress"]);

            // UpdataSta sets State 1, after which GetCusModel returns no rows.
            Assert.True(dal.UpdataSta(1, id));
            Assert.Empty(dal.GetCusModel(userId).Rows);
            Assert.Equal(1, dal.GetModel(id).State);
        }

        [Fact]
        public void MeansRollsBackTheConsigneeWhenTheAddressFails()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId = TestRows.NewUser("u" + g);
            var dal = new T_Customer();
            int id = NewCustomer(userId, "原名", userId);

            // A 501-character address makes the address write fail. means then returns false and
            // the name stays "原名", so the consignee change is rolled back with it.
            Assert.False(dal.means(new LANVATO.Model.T_Customer { UserId = userId, CustomerName = "新名", Sex = "女", Tel = "1" }, AddressRow(id, new string('路', 501), null), 1));
            Assert.Equal("原名", dal.GetModel(id).CustomerName);

            // means1 updates only the consignee fields, found by user ID, with no address table.
            Assert.True(dal.means1(new LANVATO.Model.T_Customer { UserId = userId, CustomerName = "新名", Sex = "女", Tel = "2" }));
            LANVATO.Model.T_Customer model = dal.GetModelByUserId(userId);
            Assert.Equal("新名", model.CustomerName);
            Assert.Equal("2", model.Tel);
        }

        [Fact]
        public void DisabledCustomersAreHiddenFromTheUsersViews()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId = TestRows.NewUser("u" + g);
            var dal = new T_Customer();
            int id = NewCustomer(userId, "客", userId);
            // selectCustomerID maps a user ID to the customer ID.
            Assert.Equal(id, dal.selectCustomerID(userId));
            Assert.Single(dal.GetCusModelByUserId(userId).Rows);
            Assert.Equal("可用", dal.GetListB("tc.ID=@id", new[] { new SqlParameter("@id", id) }).Tables[0].Rows[0]["State"]);

            // Deleted hides the customer from GetCusModelByUserId and GetCusModel, but
            // GetT_CustomerModel still finds it, and GetListB shows State as the text "禁用" instead
            // of "可用".
            Assert.True(dal.Deleted(id));
            Assert.Empty(dal.GetCusModelByUserId(userId).Rows);
            Assert.Empty(dal.GetCusModel(userId).Rows);
            Assert.Equal(id, dal.GetT_CustomerModel(userId).ID);
            Assert.Equal("禁用", dal.GetListB("tc.ID=@id", new[] { new SqlParameter("@id", id) }).Tables[0].Rows[0]["State"]);
        }

        [Fact]
        public void PagedAddressIsTheDefaultOneElseAnyOther()
        {
            string g = Guid.NewGuid().ToString("N");
            int u1 = TestRows.NewUser("a" + g), u2 = TestRows.NewUser("b" + g);
            var dal = new T_Customer();
            int c1 = NewCustomer(u1, "甲", u1), c2 = NewCustomer(u2, "乙", u2);
            // c1's Default 1 address is inserted first, yet the page shows the Default 0 one; c2
            // has only a Default 1 address, and that one is still shown.
            AddAddress(c1, "其他地址", 1);
            AddAddress(c1, "默认地址", 0);
            AddAddress(c2, "唯一地址", 1);

            int total;
            DataTable page = dal.GetAllCus("tc.ID", " and tc.UserId=tu.ID and tc.ID in (" + c1 + "," + c2 + ")", 10, 1, out total);
            Assert.Equal(2, total);
            Assert.Equal("默认地址", page.Rows[0]["cAddress"]);
            Assert.Equal("唯一地址", page.Rows[1]["cAddress"]);
        }

        [Fact]
        public void LoginNameIsRenamed()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId = TestRows.NewUser("old" + g);
            var dal = new T_Customer();
            // BooTools renames the login, and selUserTools reads it back; the test expects empty
            // text for an ID taken from TestRows.NewId.
            Assert.True(dal.BooTools(new LANVATO.Model.T_Users { ID = userId, UserName = "new" + g }));
            Assert.Equal("new" + g, dal.selUserTools(userId));
            Assert.Equal("", dal.selUserTools(TestRows.NewId()));
        }
    }
}
