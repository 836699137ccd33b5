/*
 * Checks the agency data layer against a real database: auditing, listing with joined user names,
 * the service-fee settlement JSAge, soft and hard deletes, and the paged list of an agency's
 * shops. Helpers insert agencies and shops through the DAL, and insert orders with one line each
 * by raw SQL. This lets a fee be worked out from the order money, the shop's rate and the agency's
 * rate. Each test tags its names with a fresh GUID and filters on them, because the tables are
 * shared with other tests.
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
    public class T_AgencysTests
    {
        private static int NewAgency(int userId, string name, string rate)
        {
            // Rates are percentages held as strings. Agencies start with AuditState 0, and the
            // tests move it to 1 through UpdateSta.
            return new T_Agencys().Add(new LANVATO.Model.T_Agencys { UserId = userId, AgencyName = name, ServiceTariffing = rate, LinkMan = "张三", Radius = 3.5m, AuditState = 0, State = 0 });
        }

        private static int NewShop(int agencyId, string rate)
        {
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = 0, AgencyId = agencyId, StoreName = "店", ServiceTariffing = rate, State = 0 });
        }

        // one order with one line of the given money
        private static void NewOrder(int shopId, int payWay, int delivered, int state, decimal money, string time)
        {
            // The order is inserted and its identity read back in one batch, so the item row can
            // point at it. State 1 and DeliveryStatus 0 are the cases the settlement must skip.
            int order = Convert.ToInt32(DbHelperSQL.GetSingle("insert into T_Orders(OrderId,BusinessId,PayWay,DeliveryStatus,State,OrderTime) values(@o,@b,@p,@d,@s,@t);select @@IDENTITY",
                new SqlParameter("@o", Guid.NewGuid().ToString("N")), new SqlParameter("@b", shopId), new SqlParameter("@p", payWay),
                new SqlParameter("@d", delivered), new SqlParameter("@s", state), new SqlParameter("@t", time)));
            DbHelperSQL.ExecuteSql("insert into T_Order_Item(OrderId,GoodId,Perice,Number,Money,State) values(@o,1,@m,1,@m,0)",
                new SqlParameter("@o", order), new SqlParameter("@m", money));
        }

        [Fact]
        public void AuditedAgencyIsListedWithItsAuditorAndFee()
        {
            string g = Guid.NewGuid().ToString("N");
            int user = TestRows.NewUser("ag" + g), admin = TestRows.NewUser("admin" + g);
            var dal = new T_Agencys();
            int agency = NewAgency(user, "代理" + g, "20");

            // UpdateSta sets the audit state and replaces the agency's rate in one call; the
            // auditor is stored by a separate call.
            Assert.True(dal.UpdateSta(1, agency, "20"));
            Assert.True(dal.UpdateAuditorid(admin, agency));

            int total;
            // Filters are passed as SQL fragments that start with and. Page size is 10 and page is
            // 1, and total comes back as the full match count.
            DataTable page = dal.GetAllAge("ta.ID desc", " and ta.AgencyName='代理" + g + "'", 10, 1, out total);
            Assert.Equal(1, total);
            DataRow row = (DataRow)Assert.Single(page.Rows);
            Assert.Equal(agency, (int)row["ID"]);
            // tuName is the agency's own user name and Dname is the auditor's, taken from two
            // joins on the user table.
            Assert.Equal("ag" + g, row["tuName"]);
            Assert.Equal("admin" + g, row["Dname"]);
            Assert.Equal(1, (int)row["AuditState"]);
            Assert.Equal(16, row["CTime"].ToString().Length); // yyyy-mm-dd hh:mi

            // a delivered order of 150 paid online at a shop rated 10%: 15 of service, less the agency's 20%
            NewOrder(NewShop(agency, "10"), 0, 1, 0, 150m, "2024-03-01");
            DataTable fee = dal.JSAge("ID", "", " and ta.ID=" + agency, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(12m, Convert.ToDecimal(((DataRow)Assert.Single(fee.Rows))["fwf"]));
        }

        [Fact]
        public void SettlementCountsDeliveredOrdersAndPagesByAgency()
        {
            string g = Guid.NewGuid().ToString("N");
            var dal = new T_Agencys();
            int[] agencies = new int[3];
            for (int i = 0; i < 3; i++)
            {
                // All three agencies share one name, so the filter below selects exactly these
                // three.
                agencies[i] = NewAgency(TestRows.NewUser("js" + i + g), "JS" + g, "20");
                // two shops each, so the group by folds rows
                NewOrder(NewShop(agencies[i], "10"), 0, 1, 0, 100m, "2024-03-01");
                NewOrder(NewShop(agencies[i], "10"), 0, 1, 0, 100m, "2024-03-01");
            }
            int last = agencies[2];
            int shop = NewShop(last, "10");
            NewOrder(shop, 1, 1, 0, 200m, "2024-04-01");   // paid at the door: the agency owes 200*10%*20% = 4
            NewOrder(shop, 0, 0, 0, 1000m, "2024-04-01");  // not delivered
            NewOrder(shop, 0, 1, 1, 1000m, "2024-04-01");  // removed order

            int total;
            string mine = " and ta.AgencyName='JS" + g + "'";
            // Page size 2, ordered by ID descending, puts the last agency first and then the
            // middle one. Each online order of 100 at a 10% shop gives 10 of service, so two such
            // orders give 20, and the agency's 80% share of that is 16. The last agency adds the
            // door-paid order's -4, giving 12.
            DataTable first = dal.JSAge("ID desc", "", mine, 2, 1, out total);
            // Total counts agencies, not joined order rows, even though each agency has several
            // shops and orders.
            Assert.Equal(3, total);
            Assert.Equal(2, first.Rows.Count);
            Assert.Equal(last, (int)first.Rows[0]["ID"]);
            Assert.Equal(16m - 4m, Convert.ToDecimal(first.Rows[0]["fwf"]));
            Assert.Equal(16m, Convert.ToDecimal(first.Rows[1]["fwf"]));

            // Page 2 holds the remaining agency, the one with the lowest ID.
            DataTable second = dal.JSAge("ID desc", "", mine, 2, 2, out total);
            Assert.Equal(3, total);
            Assert.Equal(agencies[0], (int)((DataRow)Assert.Single(second.Rows))["ID"]);

            // @where narrows the orders: only April's
            DataTable april = dal.JSAge("ID desc", " and O.OrderTime>='2024-04-01'", mine, 1, 1, out total);
            // The order filter leaves the total at 3 agencies. With page size 1 only the last
            // agency shows, and April holds just its door-paid order, so its fee is -4.
            Assert.Equal(3, total);
            Assert.Equal(-4m, Convert.ToDecimal(((DataRow)Assert.Single(april.Rows))["fwf"]));
        }

        [Fact]
        public void AuditLocksSignUpAndStatusDeleteHidesTheAgency()
        {
            string g = Guid.NewGuid().ToString("N");
            int user = TestRows.NewUser("sd" + g);
            var dal = new T_Agencys();
            int agency = NewAgency(user, "SD" + g, "20");
            NewOrder(NewShop(agency, "10"), 0, 1, 0, 100m, "2024-03-01");

            // Dyno is false before the audit and true after it; the same UpdateSta call also
            // replaces the rate with 15.
            Assert.False(dal.Dyno(agency));
            dal.UpdateSta(1, agency, "15");
            Assert.True(dal.Dyno(agency));
            Assert.Equal("15", dal.GetModel(agency).ServiceTariffing);

            // Statusdelete keeps the row. GetModelByUserId no longer finds it, but GetModel1 still
            // does, and the settlement skips it with a total of 0.
            Assert.True(dal.Statusdelete(agency));
            Assert.Null(dal.GetModelByUserId(user));
            Assert.Equal(agency, dal.GetModel1(user).ID);
            int total;
            Assert.Empty(dal.JSAge("ID", "", " and ta.ID=" + agency, 10, 1, out total).Rows);
            Assert.Equal(0, total);

            // Delete removes the row itself, after which Exists is false and GetModel returns
            // null.
            Assert.True(dal.Delete(agency));
            Assert.False(dal.Exists(agency));
            Assert.Null(dal.GetModel(agency));
        }

        [Fact]
        public void ShopListPagesAnAgencysShops()
        {
            string g = Guid.NewGuid().ToString("N");
            int agency = NewAgency(TestRows.NewUser("sl" + g), "SL" + g, "20");
            int shopUser = TestRows.NewUser("shop" + g);
            // The shop list reports Null3 from the user row, so it is set to a known value here.
            DbHelperSQL.ExecuteSql("update T_Users set Null3='2024-01-02' where ID=@u", new SqlParameter("@u", shopUser));
            int[] shops = new int[3];
            for (int i = 0; i < 3; i++)
                shops[i] = new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = shopUser, AgencyId = agency, StoreName = "店" + i, State = 0 });
            // A shop whose UserId matches no user must not be counted, which keeps the total at 3.
            new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = -1, AgencyId = agency, StoreName = "无用户", State = 0 });

            int total;
            // Page size 2, page 2, ordered by tb.ID, leaves only the third shop.
            DataTable page = new T_Agencys().GetShopList("tb.ID", " and tb.AgencyId=" + agency, 2, 2, out total);
            Assert.Equal(3, total);
            DataRow row = (DataRow)Assert.Single(page.Rows);
            Assert.Equal(shops[2], (int)row["ID"]);
            Assert.Equal("2024-01-02", row["Null3"]);
            // GetShopList1 returns the same three rows without paging.
            Assert.Equal(3, new T_Agencys().GetShopList1(" and tb.AgencyId=" + agency).Rows.Count);
        }
    }
}
