/*
 * Tests the shop data access class. NewShop inserts a shop with fixed hours, coordinates and audit
 * time. Each test then drives audit, status or edit methods and checks the storefront finder,
 * counts, reviews, admin pages and order lists. Every query is narrowed to the IDs the test
 * created, because shops accumulate in the shared tables.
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
    public class T_BusinessesTests
    {
        private static int NewUser(string name)
        {
            // The random suffix goes after the given prefix, so later checks can still match the
            // name with StartsWith.
            return TestRows.NewUser(name + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        /// <summary>
        /// An empty maxLongitude gives a shop without the map box that the finder test relies on;
        /// agency defaults to 0 unless a test passes a real agency ID.
        /// </summary>
        private static int NewShop(int userId, string maxLongitude = "116.3", int agency = 0)
        {
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses
            {
                UserId = userId, AgencyId = agency, StoreName = "面馆" + userId, StoreType = "餐饮", Longitude = "116.2", Latitude = "39.9",
                MaxLongitude = maxLongitude, MaxLatitude = "40.0", OnStart = "08:00", OnEnd = "12:00", UnderStart = "13:00", UnderEnd = "21:00",
                IsBusiness = 0, PayWay = 1, Auditor = 0, AuditState = 0, AuditTime = new DateTime(2024, 3, 4, 5, 6, 7), State = 0
            });
        }

        [Fact]
        public void AuditedShopIsFoundReviewedAndPaged()
        {
            var dal = new T_Businesses();
            int audited = NewShop(NewUser("s"));
            int pending = NewShop(NewUser("s"));
            // Marks the shop audited, so the count with AuditState=1 below sees it; the pending
            // shop keeps AuditState 0.
            Assert.True(dal.UpdateAuditState(1, audited, "6"));
            string mine = "B.ID in (" + audited + "," + pending + ")";

            // GetListTop returns only the audited shop. Its qssj column joins OnStart and
            // UnderEnd: "08:00" and "21:00" give "08:00-21:00".
            DataTable found = dal.GetListTop(mine, "10").Tables[0];
            Assert.Single(found.Rows);
            Assert.Equal(audited, (int)found.Rows[0]["ID"]);
            Assert.Equal("08:00-21:00", found.Rows[0]["qssj"]);
            Assert.Equal(1, dal.GetShopCount("AuditState=1 and ID in (" + audited + "," + pending + ")"));

            int customer = NewUser("c");
            new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = customer, CustomerName = "李四", NiceName = "小李", State = 0 });
            // AddDPPJ returns the new review ID. GetDPPJList joins in the reviewer's CustomerName,
            // and GetMyPJList pages the reviews by appraiser and shows NiceName.
            int review = dal.AddDPPJ(new LANVATO.Model.T_Business_Appraises { BusinessId = audited, Appraiser = customer, AppraiseType = 1, Note = "好吃", AppraiseTime = DateTime.Now, State = 0 });
            DataTable reviews = dal.GetDPPJList(audited, "").Tables[0];
            Assert.Single(reviews.Rows);
            Assert.Equal("李四", reviews.Rows[0]["CustomerName"]);
            int total;
            DataTable mineReviews = dal.GetMyPJList("ta.ID desc", " and ta.Appraiser=" + customer, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(review, (int)mineReviews.Rows[0]["ID"]);
            Assert.Equal("小李", mineReviews.Rows[0]["NiceName"]);

            // With page size 1 and page 2 in ID order, the row is the pending shop; its AuditState
            // is rendered as the text "未审核" instead of 0.
            DataTable page = dal.GetAllShop("tb.ID", " and tb.ID in (" + audited + "," + pending + ")", 1, 2, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(pending, (int)page.Rows[0]["ID"]);
            Assert.Equal("未审核", page.Rows[0]["AuditState"]);
        }

        [Fact]
        public void FinderSkipsClosedShopsStoresAndShopsWithoutAMapBox()
        {
            var dal = new T_Businesses();
            // All three shops are audited, so only the empty map box, the Statusdelete call and
            // IsBusiness 1 can exclude them from the finder.
            int noBox = NewShop(NewUser("s"), "");
            int closed = NewShop(NewUser("s"));
            int store = NewShop(NewUser("s"));
            foreach (int id in new[] { noBox, closed, store }) dal.UpdateAuditState(1, id, "5");
            dal.Statusdelete(closed);
            LANVATO.Model.T_Businesses model = dal.GetModel(store);
            model.IsBusiness = 1;
            dal.Update(model);
            string mine = "B.ID in (" + noBox + "," + closed + "," + store + ")";

            Assert.Empty(dal.GetListTop(mine, "10").Tables[0].Rows);
            // GetShopCounttj uses different conditions from GetListTop and counts one of the three
            // shops.
            Assert.Equal(1, dal.GetShopCounttj(mine));
            // For a shop with IsBusiness 1, Yxdp is false and YDno is true.
            Assert.False(dal.Yxdp(store));
            Assert.True(dal.YDno(store));
        }

        [Fact]
        public void Update2KeepsOpeningHoursAndUpdateChangesThem()
        {
            var dal = new T_Businesses();
            int user = NewUser("s");
            int id = NewShop(user);
            // GetModel1 looks the shop up by owner user ID, not by shop ID.
            LANVATO.Model.T_Businesses model = dal.GetModel1(user);
            Assert.Equal(id, model.ID);
            model.OnStart = "10:00";
            model.StoreName = "粉店";
            // Update2 writes StoreName but leaves OnStart at "08:00"; the later Update writes
            // OnStart too.
            Assert.True(dal.Update2(model));
            Assert.Equal("08:00", dal.GetModel(id).OnStart);
            Assert.Equal("粉店", dal.GetModel(id).StoreName);
            Assert.True(dal.Update(model));
            Assert.Equal("10:00", dal.GetModel(id).OnStart);
        }

        [Fact]
        public void ListDeletesAndDisablesOnlyUnauditedShops()
        {
            var dal = new T_Businesses();
            int a = NewShop(NewUser("s"));
            int b = NewShop(NewUser("s"));
            int c = NewShop(NewUser("s"));
            dal.UpdateAuditState(1, b, "5");

            // Only unaudited shops are affected. UpdateList sets State 1 on a but not on audited
            // b, and DeleteList removes c but keeps b.
            Assert.True(dal.UpdateList(a + "," + b));
            Assert.Equal(1, dal.GetModel(a).State);
            Assert.Equal(0, dal.GetModel(b).State);
            Assert.True(dal.DeleteList(b + "," + c));
            Assert.True(dal.Exists(b));
            Assert.False(dal.Exists(c));
        }

        [Fact]
        public void AdminListsCarryAgencyAuditorAndOwner()
        {
            var dal = new T_Businesses();
            int agency = new T_Agencys().Add(new LANVATO.Model.T_Agencys { AgencyName = "城东代理", State = 0 });
            int owner = NewUser("o");
            int auditor = NewUser("a");
            int id = NewShop(owner, "116.3", agency);
            // UpdateShoporid records the auditor, which later shows as AuditorName.
            Assert.True(dal.UpdateShoporid(auditor, id));

            int total;
            DataRow row = dal.GetAllShop("tb.ID", " and tb.ID=" + id, 10, 1, out total).Rows[0];
            Assert.Equal("城东代理", row["DName"]);
            Assert.StartsWith("a", (string)row["AuditorName"]);
            Assert.StartsWith("o", (string)row["Tname"]);
            // tbAuditTime is formatted to the minute, and the seconds of the stored time are
            // dropped.
            Assert.Equal("2024-03-04 05:06", row["tbAuditTime"]);
            // GetListB takes a parameterised where clause and yields the same AuditorName as the
            // paged list; GetRecordCount filters on the joined agency through alias ta.
            DataTable b = dal.GetListB("tb.ID=@id", new[] { new SqlParameter("@id", id) }).Tables[0];
            Assert.Equal(row["AuditorName"], b.Rows[0]["AuditorName"]);
            Assert.Equal(1, dal.GetRecordCount("ta.AgencyName=@n and tb.ID=@id", new[] { new SqlParameter("@n", "城东代理"), new SqlParameter("@id", id) }));
        }

        [Fact]
        public void ShopOrdersSumTheirItemsAndShowTheirStates()
        {
            var dal = new T_Businesses();
            int shop = NewShop(NewUser("s"));
            int order = new T_Orders().Add(new LANVATO.Model.T_Orders { OrderId = "N" + shop, BusinessId = shop, Receiver = "王", OrderTime = new DateTime(2024, 5, 6, 7, 8, 9), PayWay = 1, PayState = 0, DeliveryStatus = 0, State = 0 });
            // Two item amounts, 6 and 4.5, are summed into the money column as 10.5.
            foreach (string money in new[] { "6", "4.5" })
                DbHelperSQL.ExecuteSql("insert into T_Order_Item(OrderId,GoodId,Money,State) values(@o,1,@m,0)", new SqlParameter("@o", order), new SqlParameter("@m", decimal.Parse(money)));
            // Employed 2 is shown as "已拒绝"; PayWay 1 on the order is shown as "货到付款", and
            // OrderTime is formatted with seconds.
            new T_Deliveryman_Orders().Add(new LANVATO.Model.T_Deliveryman_Orders { OrderId = order, StoreId = shop, Employed = 2, State = 0 });

            int total;
            DataTable orders = dal.GetbyOrders("t.ID", " and t.BusinessId=" + shop, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(10.5m, (decimal)orders.Rows[0]["money"]);
            Assert.Equal("2024-05-06 07:08:09", orders.Rows[0]["OrderTime"]);
            Assert.Equal("货到付款", orders.Rows[0]["zffs"]);
            Assert.Equal("已拒绝", orders.Rows[0]["Employed"]);
            Assert.Equal(1, dal.GertOrderCount(" where tod.BusinessId=" + shop));
            // selectDPPJ maps an order to its shop, returned as dpid.
            Assert.Equal(shop, (int)dal.selectDPPJ(order).Rows[0]["dpid"]);
        }
    }
}
