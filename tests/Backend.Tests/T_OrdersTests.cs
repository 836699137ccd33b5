/*
 * Tests the order data layer as seen by the shop, the deliveryman, the customer and the
 * administrator. xUnit makes a new instance for each test, so the constructor builds a fresh
 * customer, shop, goods class, picture and two goods every time. NewOrder, Line and Deliver then
 * add orders, order lines and accepted deliveries. Most queries filter by this shop's ID, so each
 * test sees only its own rows.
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
    public class T_OrdersTests
    {
        /// <summary>
        /// A fixed order time lets the settlement query select orders by a date range given as
        /// text.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2024, 3, 5, 10, 0, 0);
        private readonly T_Orders dal = new T_Orders();
        private readonly string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
        private int userId, agency, customer, shop, cls, good1, good2;

        public T_OrdersTests()
        {
            userId = TestRows.NewId();
            agency = TestRows.NewId();
            customer = new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = userId, CustomerName = "客" + tag, State = 0 });
            // The shop owner is userId + 1, and the deliverymen later use userId + 2 and + 3.
            shop = new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = userId + 1, AgencyId = agency, StoreName = "店" + tag, State = 0 });
            cls = new T_Business_Classes().Add(new LANVATO.Model.T_Business_Classes { ClassName = "类" + tag, State = 0 });
            int pic = new T_Business_StandardDrawings().Add(new LANVATO.Model.T_Business_StandardDrawings { Picture = "p.png", State = 0 });
            good1 = new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods { ParentId = cls, PictureId = pic, BusinessId = shop, GoodName = "面" + tag, Perice = 10m, Unit = "碗", State = 0 });
            good2 = new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods { ParentId = cls, PictureId = pic, BusinessId = shop, GoodName = "饭" + tag, Perice = 12.5m, Unit = "份", State = 0 });
        }

        /// <summary>
        /// A null number gets a generated unique order number. The fee goes into Null1, which the
        /// day settlement reports as PSJE.
        /// </summary>
        private int NewOrder(string number, int payWay, int status, string fee = "5")
        {
            return dal.Add(new LANVATO.Model.T_Orders
            {
                OrderId = number ?? "N" + Guid.NewGuid().ToString("N"), CustomerId = customer, Receiver = "收", BusinessId = shop, DeliveryStatus = status, OrderTime = Day,
                PayWay = payWay, PayState = 0, IsHandle = 0, ShowState = 0, PushState = 0, State = 0, Cancellation = 0, Null1 = fee
            });
        }

        private static void Line(int order, int good, decimal price, decimal number)
        {
            // Money is stored as price × number, and the order totals below add these up.
            DbHelperSQL.ExecuteSql("insert into T_Order_Item(OrderId,GoodId,Perice,Number,Money,State) values(@o,@g,@p,@n,@m,0)",
                new SqlParameter("@o", order), new SqlParameter("@g", good), new SqlParameter("@p", price),
                new SqlParameter("@n", number), new SqlParameter("@m", price * number));
        }

        private int Deliver(int man, int order, DateTime when)
        {
            return new T_Deliveryman_Orders().Add(new LANVATO.Model.T_Deliveryman_Orders { DeliverymanId = man, StoreId = shop, OrderId = order, OrderTime = when, Employed = 1, State = 0 });
        }

        [Fact]
        public void OrderIsAcceptedDeliveredAndSettled()
        {
            int order = NewOrder(null, 0, 0);
            Line(order, good1, 10m, 2m);
            Line(order, good2, 12.5m, 1m);

            DataRow seen = dal.AppGetList("0", shop.ToString()).Tables[0].Select("ID=" + order)[0];
            // tiomoney is the order total from its lines: 10 × 2 + 12.5 × 1 = 32.5.
            Assert.Equal(32.5m, Convert.ToDecimal(seen["tiomoney"]));
            // After Appjd with these arguments, the order has DeliveryStatus 2 and IsHandle 1.
            Assert.True(dal.Appjd(order, "2", "1", "1"));
            LANVATO.Model.T_Orders accepted = dal.GetModel(order);
            Assert.Equal(2, accepted.DeliveryStatus);
            Assert.Equal(1, accepted.IsHandle);

            // Lines come back with good2 first, each joined to its good's name and class name.
            DataTable lines = dal.SjDdinfo("tor.ID=" + order + " and toi.OrderId=tor.ID").Tables[0];
            Assert.Equal(2, lines.Rows.Count);
            Assert.Equal(good2, Convert.ToInt32(lines.Rows[0]["toiGoodId"]));
            Assert.Equal("面" + tag, lines.Rows[1]["tbgGoodName"]);
            Assert.Equal("类" + tag, lines.Rows[1]["ClassName"]);

            int man = new T_Deliveryman().Add(new LANVATO.Model.T_Deliveryman { UserId = userId + 2, AgencyId = agency, DeliverymanName = "送", State = 0 });
            Deliver(man, order, Day);
            Assert.True(dal.Update1(new LANVATO.Model.T_Orders { ID = order, DeliveryStatus = 1 }));
            int cod = NewOrder(null, 1, 1, "3");
            Line(cod, good1, 10m, 1m);
            // The cod order gets deliveries one and three days later. Only the first falls inside
            // the two-day range queried below, so the day settlement shows fees of 5 and then 3.
            Deliver(man, cod, Day.AddDays(1));
            Deliver(man, cod, Day.AddDays(3));

            int total;
            DataTable days = dal.GetSHYDdjs("RQ", "2024-03-05", "2024-03-06", 10, 1, out total, man.ToString());
            Assert.Equal(2, total);
            Assert.Equal("2024-03-05", days.Rows[0]["RQ"]);
            Assert.Equal(1, Convert.ToInt32(days.Rows[0]["DDS"]));
            Assert.Equal(5m, Convert.ToDecimal(days.Rows[0]["PSJE"]));
            Assert.Equal(32.5m, Convert.ToDecimal(days.Rows[0]["DDE"]));
            Assert.Equal(3m, Convert.ToDecimal(days.Rows[1]["PSJE"]));

            // The condition adds no real filter, so one row covers the shop. DDS is 3, ZXJE holds
            // the PayWay 0 order's 32.5, and HDJE holds the PayWay 1 order's 10.
            DataTable settle = dal.GetDdjs("BS.ClassName", " and O.BusinessId=O.BusinessId", 10, 1, out total, shop.ToString());
            Assert.Equal(1, total);
            Assert.Equal(3, Convert.ToInt32(settle.Rows[0]["DDS"]));
            Assert.Equal(32.5m, Convert.ToDecimal(settle.Rows[0]["ZXJE"]));
            Assert.Equal(10m, Convert.ToDecimal(settle.Rows[0]["HDJE"]));

            int other = NewOrder(null, 0, 0);
            // DeleteDD returns 1 and leaves the order with DeliveryStatus 3, IsHandle 1 and Null2
            // set.
            Assert.Equal(1, dal.DeleteDD(other));
            LANVATO.Model.T_Orders rejected = dal.GetModel(other);
            Assert.Equal(3, rejected.DeliveryStatus);
            Assert.Equal(1, rejected.IsHandle);
            Assert.NotNull(rejected.Null2);
        }

        [Fact]
        public void ShopListsSplitNewFromDeliveredAndCountOnlyUnhandled()
        {
            int fresh = NewOrder(null, 0, 0);
            int waiting = NewOrder(null, 0, 2);
            int delivered = NewOrder(null, 0, 1);
            // The delivered order is cancelled with UpdateCancel. Another order is hidden with
            // deleteOrd, which sets State to 1 as the last test shows.
            int cancelled = NewOrder(null, 0, 1);
            dal.UpdateCancel(cancelled);
            int hidden = NewOrder(null, 0, 0);
            dal.deleteOrd(dal.GetModel(hidden).OrderId);
            Line(fresh, good1, 10m, 1m);

            DataTable open = dal.AppGetList("0", shop.ToString()).Tables[0];
            // List "0" returns the cancelled, waiting and fresh orders with the highest ID first,
            // and leaves out the hidden and delivered ones. List "1" returns two rows.
            Assert.Equal(new[] { cancelled, waiting, fresh }, new[] { (int)open.Rows[0]["ID"], (int)open.Rows[1]["ID"], (int)open.Rows[2]["ID"] });
            Assert.Equal(3, open.Rows.Count);
            DataTable done = dal.AppGetList("1", shop.ToString()).Tables[0];
            Assert.Equal(2, done.Rows.Count);

            // Only the fresh order is counted, and after Appjd marks it handled the count drops to
            // 0. selOrds2 also needs the goods class to match.
            Assert.Equal(1, dal.selOrds(shop));
            Assert.Equal(1, dal.selOrds2(shop, cls));
            Assert.Equal(0, dal.selOrds2(shop, cls + 100000));
            dal.Appjd(fresh, "2", "1", "1");
            Assert.Equal(0, dal.selOrds(shop));

            // Of the four IDs, delOrders changes two rows: delivered gets ShowState 1 while
            // waiting keeps 0.
            Assert.Equal(2, dal.delOrders(fresh + "," + waiting + "," + delivered + "," + cancelled));
            Assert.Equal(1, dal.GetModel(delivered).ShowState);
            Assert.Equal(0, dal.GetModel(waiting).ShowState);
        }

        [Fact]
        public void DeliveredFlagsAreReportedOnceToShopThenCustomer()
        {
            int order = NewOrder(null, 0, 1);
            int man = new T_Deliveryman().Add(new LANVATO.Model.T_Deliveryman { UserId = userId + 3, AgencyId = agency, State = 0 });
            Deliver(man, order, Day);
            // Until Appjd with "1" runs, the shop sees nothing. Then selOrdBys shows the order
            // until updateOrdBy clears it, and only after that does selCus show it to the
            // customer's user, until updateCus.
            Assert.Empty(dal.selOrdBys(shop).Tables[0].Rows);
            dal.Appjd(order, "1", "1", "1");

            Assert.Equal(order, (int)dal.selOrdBys(shop).Tables[0].Rows[0]["ID"]);
            Assert.Empty(dal.selCus(userId).Tables[0].Rows);
            Assert.Equal(1, dal.updateOrdBy(order.ToString()));
            Assert.Empty(dal.selOrdBys(shop).Tables[0].Rows);

            Assert.Equal(order, (int)dal.selCus(userId).Tables[0].Rows[0]["ID"]);
            // selCus1 takes the customer ID rather than the user ID.
            Assert.Single(dal.selCus1(customer).Tables[0].Rows);
            Assert.Equal(1, dal.updateCus(order.ToString()));
            Assert.Empty(dal.selCus(userId).Tables[0].Rows);
        }

        [Fact]
        public void AdministratorPagesPaysAndRemovesByOrderNumber()
        {
            // A random prefix makes order numbers prefix + 001 and prefix + 002. selectMaxOrderID
            // returns the highest one, and selectByOID returns 0 for an unknown number.
            string month = "M" + Guid.NewGuid().ToString("N").Substring(0, 10);
            int first = NewOrder(month + "001", 0, 0);
            int second = NewOrder(month + "002", 1, 3);
            Assert.Equal(month + "002", dal.selectMaxOrderID(month).Rows[0]["OrderId"]);
            Assert.Equal(second, dal.selectByOID(month + "002"));
            Assert.Equal(0, dal.selectByOID(month + "003"));

            int total;
            // Page size 1, page 2, in descending ID order, holds the first order, whose
            // DeliveryStatus 0 is shown as "未配送".
            DataTable page = dal.GetOrdersByAudit("tod.ID desc", " and tod.BusinessId=" + shop, 1, 2, out total);
            Assert.Equal(2, total);
            Assert.Equal(first, (int)page.Rows[0]["ID"]);
            Assert.Equal("未配送", page.Rows[0]["DeliveryStatus"]);

            // updateOrd takes a comma-separated list of quoted order numbers and sets PayState to
            // 1. deleteOrd hides an order by number by setting State to 1, leaving one row for
            // selectBysTo.
            Assert.Equal(2, dal.updateOrd("'" + month + "001','" + month + "002'"));
            Assert.Equal(1, dal.GetModel(second).PayState);
            Assert.Equal(1, dal.deleteOrd(month + "001"));
            Assert.Equal(1, dal.GetModel(first).State);
            Assert.Single(dal.selectBysTo(userId).Rows);
        }
    }
}
