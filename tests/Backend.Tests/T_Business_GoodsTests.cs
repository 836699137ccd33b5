/*
 * Checks the goods data layer: the shop-page lists of regular and special-price goods, name
 * search, shelving, price changes by category or subcategory, back-office paging, deletes and the
 * agency settlement. Helpers build a shop, a category, a subcategory with a standard picture, and
 * goods that point at all three. A good becomes a special offer when a special price is given,
 * which sets IsSpecialPrice to 1. Every test makes its own shop and category, so counts and orders
 * depend only on the rows it adds.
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
    public class T_Business_GoodsTests
    {
        private static int NewShop(int agency)
        {
            // AgencyId ties the shop to an agency, and only the settlement test reads it.
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = TestRows.NewId(), StoreName = "面馆", State = 0, PayWay = 1, AuditState = 1, AgencyId = agency });
        }

        private static int NewClass()
        {
            return new T_Business_Classes().Add(new LANVATO.Model.T_Business_Classes { ClassName = "面食" + Guid.NewGuid().ToString("N"), Picture = "c.png", State = 0 });
        }

        private static int NewPicture(int cls, out int sub)
        {
            sub = new T_Business_SubClasses().Add(new LANVATO.Model.T_Business_SubClasses { ClassName = "拉面", PrentId = cls, State = 0 });
            // The picture belongs to the subcategory, and a good reaches the subcategory only
            // through its PictureId.
            return new T_Business_StandardDrawings().Add(new LANVATO.Model.T_Business_StandardDrawings { ChildId = sub, Picture = "p.png", State = 0 });
        }

        private static int NewGood(int shop, int cls, int pic, string name, decimal price, decimal? special)
        {
            return new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods
            {
                ParentId = cls, PictureId = pic, BusinessId = shop, IsGrounding = 0, IsSpecialPrice = special.HasValue ? 1 : 0,
                SpecialPrice = special ?? 0m, GoodName = name, Perice = price, Unit = "碗", State = 0
            });
        }

        [Fact]
        public void ShopPageListsGoodsAndOfferAndPagesTheBackOffice()
        {
            int shop = NewShop(1), cls = NewClass(), sub;
            int pic = NewPicture(cls, out sub);
            int beef = NewGood(shop, cls, pic, "牛肉面", 12.5m, null);
            int lamb = NewGood(shop, cls, pic, "羊肉面", 15m, null);
            int offer = NewGood(shop, cls, pic, "特价面", 18m, 9.9m);
            var dal = new T_Business_Goods();

            // The last argument, 10, covers both regular goods. The offer is listed only by the
            // special-price query, and Unit comes back with 元/ in front.
            DataTable list = dal.SelectByGoods(cls, shop, "", 10);
            Assert.Equal(new[] { beef, lamb }, new[] { (int)list.Rows[0]["ID"], (int)list.Rows[1]["ID"] });
            Assert.Equal(12.5m, (decimal)list.Rows[0]["Perice"]);
            Assert.Equal("元/碗", list.Rows[0]["Unit"]);
            Assert.Equal("p.png", list.Rows[0]["Picture"]);

            DataTable special = dal.SelectByGoodsToSpecial(cls, shop, "", 2);
            Assert.Single(special.Rows);
            Assert.Equal(offer, (int)special.Rows[0]["ID"]);
            Assert.Equal(9.9m, (decimal)special.Rows[0]["SpecialPrice"]);

            // Name search on 肉 finds the two meat noodles, with lamb, the higher id, first. An
            // empty name returns all three goods.
            DataTable found = dal.NameGetGoodAll("肉", shop).Tables[0];
            Assert.Equal(2, found.Rows.Count);
            Assert.Equal(lamb, (int)found.Rows[0]["ID"]);
            Assert.Equal(3, dal.NameGetGoodAll("", shop).Tables[0].Rows.Count);

            // Setting the shelf flag to 1 takes lamb off sale, so it drops from the shop list.
            Assert.Equal(1, dal.UpdataSXJ(lamb.ToString(), "1"));
            DataTable left = dal.SelectByGoods(cls, shop, "", 10);
            Assert.Single(left.Rows);
            Assert.Equal(beef, (int)left.Rows[0]["ID"]);

            int total;
            // The where fragment supplies the join conditions itself. Ordered by ID descending
            // with page size 2, the offer comes first marked 是, and lamb follows marked 下架 because
            // it was taken off sale.
            DataTable page = dal.GetbyGoods("tg.ID desc", " and tg.ParentId=tc.ID and tg.PictureId=tbs.ID and tg.BusinessId=" + shop, 2, 1, out total);
            Assert.Equal(3, total);
            Assert.Equal(2, page.Rows.Count);
            Assert.Equal(offer, (int)page.Rows[0]["ID"]);
            Assert.Equal("是", page.Rows[0]["ISTJ"]);
            Assert.Equal("下架", page.Rows[1]["Grounding"]);
        }

        [Fact]
        public void OffersArePagedInTwosAndCountedAndShowTheirPrice()
        {
            int shop = NewShop(1), cls = NewClass(), sub;
            int pic = NewPicture(cls, out sub);
            int plain = NewGood(shop, cls, pic, "清汤面", 8m, null);
            NewGood(shop, cls, pic, "特一", 10m, 7m);
            NewGood(shop, cls, pic, "特二", 10m, 6m);
            int third = NewGood(shop, cls, pic, "特三", 10m, 5.5m);
            var dal = new T_Business_Goods();

            // With three offers, the last argument acts as the end of a two-row window: 2 gives
            // the first two, 1 gives only the first, and 4 gives only the third.
            Assert.Equal(2, dal.SelectByGoodsToSpecial(cls, shop, "", 2).Rows.Count);
            Assert.Single(dal.SelectByGoodsToSpecial(cls, shop, "", 1).Rows);
            DataTable next = dal.SelectByGoodsToSpecial(cls, shop, "", 4);
            Assert.Single(next.Rows);
            Assert.Equal(third, (int)next.Rows[0]["ID"]);
            // A name fragment narrows the offers to the one named 特三.
            Assert.Single(dal.SelectByGoodsToSpecial(cls, shop, "三", 2).Rows);
            // SelectToCount counts the three offers and SelectByGoodsNum counts the one regular
            // good. SelectByGoodsToSpecial1 lists offers by shop alone, and
            // SelectByGoodsToSpecial2 by shop and name.
            Assert.Equal(3, dal.SelectToCount(cls, shop, ""));
            Assert.Equal(3, dal.SelectByGoodsToSpecial1(shop).Rows.Count);
            Assert.Single(dal.SelectByGoodsToSpecial2(shop, "二").Rows);
            Assert.Equal(1, dal.SelectByGoodsNum(cls, shop, ""));

            // JG shows the price with two decimals and the unit, using the special price for
            // offers: 5.5 becomes 5.50, and the regular 8 becomes 8.00.
            Assert.Equal("5.50元/碗", dal.SelectGoods(shop, third).Rows[0]["JG"]);
            Assert.Equal("8.00元/碗", dal.SelectGoods(shop, plain).Rows[0]["JG"]);
            // With an empty id list, the shop and category given take every good of the class off
            // sale, so the later checks come back empty.
            dal.UpdataSXJ2("", "1", shop.ToString(), cls.ToString());
            Assert.Empty(dal.SelectGoods(shop, plain).Rows);
            Assert.Equal(0, dal.SelectToCount(cls, shop, ""));
        }

        [Fact]
        public void RemovedGoodsLeaveTheListsAndPricesChangeOnlyForLiveGoods()
        {
            int shop = NewShop(1), cls = NewClass(), other = NewClass(), sub;
            int pic = NewPicture(cls, out sub);
            int a = NewGood(shop, cls, pic, "甲", 10m, null);
            int b = NewGood(shop, cls, pic, "乙", 20m, null);
            int c = NewGood(shop, other, 0, "丙", 30m, null);
            var dal = new T_Business_Goods();

            // SataDelete only sets State to 1, and the price changes below then skip b.
            Assert.True(dal.SataDelete(b));
            Assert.Equal(1, dal.GetModel(b).State);
            // By category, a goes from 10 × 1.5 to 15 and one row changes. By subcategory, a goes
            // from 15 × 2 to 30, while c keeps its own 30 because it has no picture in that
            // subcategory.
            Assert.Equal(1, dal.UpdataSpAddPrice(cls, 0, 1.5, shop.ToString()));
            Assert.Equal(15m, dal.GetModel(a).Perice);
            Assert.Equal(20m, dal.GetModel(b).Perice);
            Assert.Equal(1, dal.UpdataSpAddPrice(0, sub, 2, shop.ToString()));
            Assert.Equal(30m, dal.GetModel(a).Perice);
            Assert.Equal(30m, dal.GetModel(c).Perice);

            Assert.Single(dal.APPgetSp(shop.ToString()).Tables[0].Rows);
            // An empty shop id matches nothing.
            Assert.Empty(dal.APPgetSp("").Tables[0].Rows);
            // The non-numeric x is skipped and one row is affected; a then leaves the app list.
            Assert.Equal(1, dal.DeleteSP(a + ",x"));
            Assert.Empty(dal.APPgetSp(shop.ToString()).Tables[0].Rows);
            Assert.True(dal.Delete(a));
            Assert.False(dal.Exists(a));
            // DeleteList removes b and c outright, so no rows remain for the shop.
            Assert.True(dal.DeleteList(b + "," + c));
            Assert.Equal(0, dal.GetRecordCount("BusinessId=" + shop));
        }

        [Fact]
        public void SettlementSumsDeliveredOrdersByPayWayForTheAgencysShops()
        {
            int agency = TestRows.NewId();
            int shop = NewShop(agency);
            // Each tuple is pay way, line money and delivered flag. Online orders are 10 and 5,
            // the door-paid order is 20, and the undelivered 40 must not count.
            foreach (var order in new[] { Tuple.Create(0, 10m, 1), Tuple.Create(1, 20m, 1), Tuple.Create(0, 5m, 1), Tuple.Create(0, 40m, 0) })
            {
                object id = DbHelperSQL.GetSingle("insert into T_Orders(OrderId,BusinessId,PayWay,State,DeliveryStatus) values('x',@b,@p,0,@d);select @@IDENTITY",
                    new SqlParameter("@b", shop), new SqlParameter("@p", order.Item1), new SqlParameter("@d", order.Item3));
                DbHelperSQL.ExecuteSql("insert into T_Order_Item(OrderId,Money) values(@o,@m)", new SqlParameter("@o", Convert.ToInt32(id)), new SqlParameter("@m", order.Item2));
            }
            var dal = new T_Business_Goods();

            int total;
            // zxzf sums online payments (10 + 5 = 15), hdfk the door-paid 20, and xsze both (35).
            // The undelivered 40 is left out.
            DataTable page = dal.GetAllSettlement("tb.ID", "", 10, 1, out total, agency.ToString());
            Assert.Equal(1, total);
            Assert.Equal(shop, (int)page.Rows[0]["tbID"]);
            Assert.Equal(15m, (decimal)page.Rows[0]["zxzf"]);
            Assert.Equal(20m, (decimal)page.Rows[0]["hdfk"]);
            Assert.Equal(35m, (decimal)page.Rows[0]["xsze"]);

            // The extra where fragment filters order lines and drops the 5, so online falls to 10
            // and the total to 30.
            page = dal.GetAllSettlement("tb.ID", " and toi.Money>6", 10, 1, out total, agency.ToString());
            Assert.Equal(10m, (decimal)page.Rows[0]["zxzf"]);
            Assert.Equal(30m, (decimal)page.Rows[0]["xsze"]);
            // Appending 1 to the agency id names a different agency that has no shops, so total is
            // 0.
            dal.GetAllSettlement("tb.ID", "", 10, 1, out total, agency + "1");
            Assert.Equal(0, total);
        }
    }
}
