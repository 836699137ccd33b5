using System;
using System.Data;
using System.Data.SqlClient;
using DDCX;
using LANVATO.DBUtility;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class DingdanTests
    {
        private static int NewShop()
        {
            int shop = TestRows.NewId();
            DbHelperSQL.ExecuteSql("insert into lanvato_dianp(id,pname) values(@id,@pname)",
                new SqlParameter("@id", shop), new SqlParameter("@pname", "店" + shop));
            return shop;
        }

        // a product of the catalogue that the shop sells at the given price
        private static int NewProduct(int shop, string name, string price)
        {
            int product = TestRows.NewId();
            DbHelperSQL.ExecuteSql("insert into lanvato_cp_xxl(id,pname,pic) values(@id,@pname,'p.jpg')",
                new SqlParameter("@id", product), new SqlParameter("@pname", name));
            // LoginModel.BH is set to the shop before AddXXL, which takes no shop argument. The
            // value stays in that static field afterwards, so the next NewProduct or direct
            // assignment overwrites it.
            LoginModel.BH = shop.ToString();
            new SPGL().AddXXL(product.ToString(), name, price, "");
            return product;
        }

        private static int NewOrder(int shop, string consignee, DateTime time, int payed, params int[] productAndNum)
        {
            // The contact row's ID goes into the order's uid column, and the order starts with a
            // count of 0.
            int order = TestRows.NewId(), contact = TestRows.NewId();
            DbHelperSQL.ExecuteSql("insert into lanvato_slianxi(id,pname,addr,email,mobile,beizhu) values(@id,@pname,'长安路1号','a@b.cn','13800000000','少辣')",
                new SqlParameter("@id", contact), new SqlParameter("@pname", consignee));
            DbHelperSQL.ExecuteSql("insert into lanvato_dingdan(id,uid,sid,dtime,[count],payed,peisong) values(@id,@uid,@sid,@dtime,0,@payed,'货到付款')",
                new SqlParameter("@id", order), new SqlParameter("@uid", contact), new SqlParameter("@sid", shop),
                new SqlParameter("@dtime", time), new SqlParameter("@payed", payed));
            // productAndNum holds pairs of product ID then quantity, so an odd length would index
            // past the end. Each line stores the shop's ID in uid.
            for (int i = 0; i < productAndNum.Length; i += 2)
                DbHelperSQL.ExecuteSql("insert into lanvato_shop(did,pid,uid,num) values(@did,@pid,@uid,@num)",
                    new SqlParameter("@did", order), new SqlParameter("@pid", productAndNum[i]),
                    new SqlParameter("@uid", shop), new SqlParameter("@num", productAndNum[i + 1]));
            return order;
        }

        private static DataRow Listed(int order)
        {
            // Rows[0] throws when the filter matches no order, so a missing order fails the test
            // here rather than at an assertion.
            return new Dingdan().GetListNew1("DD.id=" + order).Tables[0].Rows[0];
        }

        [Fact]
        public void OrderIsListedWithTotalPrintedAndHandled()
        {
            int shop = NewShop();
            // Worked total: 12.5 × 2 + 8 × 3 = 25 + 24 = 49, which the list must show as ￥49.00元.
            int order = NewOrder(shop, "张三", DateTime.Now, 1, NewProduct(shop, "面", "12.5"), 2, NewProduct(shop, "饭", "8"), 3);
            var dal = new Dingdan();

            DataRow row = Listed(order);
            Assert.Equal("张三", row["SHR"]);
            Assert.Equal("￥49.00元", row["DDJE"]);
            Assert.Equal(0, Convert.ToInt32(row["DYCS"]));
            Assert.Equal("处理", row["DY"]);

            // The expected count goes from 0 to 1 after Add, then Update sets it to the given 2,
            // not to 3.
            dal.Add(order.ToString());
            Assert.Equal(1, Convert.ToInt32(Listed(order)["DYCS"]));
            Assert.True(dal.Update("ddid=" + order, 2));
            Assert.Equal(2, Convert.ToInt32(Listed(order)["DYCS"]));
            Assert.True(dal.UpdateBLZT(order.ToString()));
            Assert.Equal("已处理", Listed(order)["DY"]);

            int total;
            DataTable page = dal.GetListNew3("DD.id", "DD.sid=" + shop, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal("￥49.00元", page.Rows[0]["DDJE"]);
            Assert.Equal("已处理", page.Rows[0]["DY"]);
        }

        [Fact]
        public void LinesArePricedByTheOrdersShopOnly()
        {
            int shop = NewShop(), other = NewShop();
            int noodles = NewProduct(shop, "面", "10");
            // The same product is priced 99 by a second shop. The order line must still use this
            // order's shop: 3 × 10 gives ￥30.00元, not 3 × 99.
            LoginModel.BH = other.ToString();
            new SPGL().AddXXL(noodles.ToString(), "面", "99", "");
            int order = NewOrder(shop, "李四", DateTime.Now, 0, noodles, 3);
            var dal = new Dingdan();

            Assert.Equal("￥30.00元", Listed(order)["DDJE"]);

            DataTable lines = dal.GetListNew2("S.did=" + order).Tables[0];
            Assert.Single(lines.Rows);
            Assert.Equal(10m, (decimal)lines.Rows[0]["DJ"]);
            Assert.Equal(3, Convert.ToInt32(lines.Rows[0]["SL"]));

            DataTable slip = dal.GetListNew4("DD.id=" + order).Tables[0];
            Assert.Single(slip.Rows);
            Assert.Equal("面", slip.Rows[0]["CPMC"]);
            Assert.Equal("李四", slip.Rows[0]["SHR"]);
            Assert.Equal("长安路1号", slip.Rows[0]["DZ"]);
            Assert.Equal("店" + shop, slip.Rows[0]["DPMC"]);
            Assert.Equal("少辣", slip.Rows[0]["Note"]);
        }

        [Fact]
        public void ShopOrdersArePagedWithPaidState()
        {
            int shop = NewShop(), other = NewShop();
            DateTime t = new DateTime(2024, 5, 1, 12, 0, 0);
            int oldest = NewOrder(shop, "甲", t, 1);
            int middle = NewOrder(shop, "乙", t.AddHours(1), 0);
            NewOrder(shop, "丙", t.AddHours(2), 1);
            NewOrder(other, "丁", t.AddHours(3), 1);

            int total;
            // The shop has three orders sorted newest first in pages of two, so page 2 holds only
            // the oldest. The fourth order belongs to the other shop and is outside the filter,
            // which keeps total at 3.
            DataTable page = new Dingdan().GetListNew3("DD.dtime desc", "DD.sid=" + shop, 2, 2, out total);
            Assert.Equal(3, total);
            Assert.Single(page.Rows);
            Assert.Equal(oldest, Convert.ToInt32(page.Rows[0]["DDH"]));
            Assert.Equal("已支付", page.Rows[0]["ZFZT"]);
            Assert.Equal("货到付款", page.Rows[0]["ZFFS"]);

            page = new Dingdan().GetListNew3("DD.dtime desc", "DD.id=" + middle, 2, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal("未支付", page.Rows[0]["ZFZT"]);

            // An empty filter counts every order in the shared database, including rows left by
            // other tests, so only a lower bound of 4 holds.
            new Dingdan().GetListNew3("DD.dtime desc", "", 2, 1, out total);
            Assert.True(total >= 4);
        }

        [Fact]
        public void CounterAndHandledTouchOnlyTheNamedOrder()
        {
            int shop = NewShop();
            int first = NewOrder(shop, "甲", DateTime.Now, 1), second = NewOrder(shop, "乙", DateTime.Now, 1);
            var dal = new Dingdan();
            Assert.Equal(1, dal.Add(first.ToString()));
            dal.Add(second.ToString());

            Assert.True(dal.Update("ddid=" + first, 5));
            Assert.True(dal.UpdateBLZT(first.ToString()));
            // After first is updated, second must keep the count of 1 from its own Add and its
            // unhandled state.
            Assert.Equal(1, Convert.ToInt32(Listed(second)["DYCS"]));
            Assert.Equal("处理", Listed(second)["DY"]);

            int missing = TestRows.NewId();
            Assert.False(dal.Update("ddid=" + missing, 2));
            Assert.False(dal.UpdateBLZT(missing.ToString()));

            Assert.Equal("店" + shop, dal.GetListBH("id=" + shop).Tables[0].Rows[0]["pname"]);
            int reg = TestRows.NewId();
            // The random ID has no lanvato_preg row until the insert below, so Exists must change
            // from false to true.
            Assert.False(dal.Exists("id=" + reg));
            DbHelperSQL.ExecuteSql("insert into lanvato_preg(id) values(@id)", new SqlParameter("@id", reg));
            Assert.True(dal.Exists("id=" + reg));
        }
    }
}
