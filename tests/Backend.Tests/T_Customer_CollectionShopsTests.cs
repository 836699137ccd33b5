/*
 * Tests the customer favourites data layer against a shared database. Each test makes its own
 * user, customer, shops and goods, with a GUID in the names so rows from other runs do not clash.
 * It then checks the shop and goods favourite lists, removal and the filtered queries. Shop
 * favourites are added by user ID through AddShop, while favourite goods are inserted straight
 * into T_Customer_CollectionGoods by customer ID, so both the user row and the customer row must
 * exist first. The One and Row helpers turn a missing or duplicated row into a test failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LANVATO.DAL;
using LANVATO.DBUtility;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The "db" collection stops xUnit from running these tests in parallel with the other classes
    /// in that collection, since they all share one database.
    /// </summary>
    [Collection("db")]
    public class T_Customer_CollectionShopsTests
    {
        /// <summary>
        /// Opening hours are fixed at 08:00 and 20:00, so the lists report "08:00-20:00". The tests
        /// show that payWay picks the payment text: 0 gives "在线支付", 1 gives "货到付款", and 2 gives
        /// both.
        /// </summary>
        private static int NewShop(int userId, string name, int payWay)
        {
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses
            {
                UserId = userId, StoreName = name, PayWay = payWay, OnStart = "08:00", UnderEnd = "20:00", Address = "街" + name, State = 0
            });
        }

        private static int NewFavouriteGoods(int shop, int customerId, string name, decimal price)
        {
            // A picture row is inserted first so the good can reference it by PictureId.
            // @@IDENTITY returns the key of the new row.
            int pic = Convert.ToInt32(DbHelperSQL.GetSingle("insert into T_Business_StandardDrawings(Picture,State) values('p.png',0);select @@IDENTITY"));
            int good = new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods
            {
                BusinessId = shop, PictureId = pic, GoodName = name, Perice = price, Unit = "份", State = 0
            });
            // The favourite is stored against the customer ID, not the user ID. The identity
            // returned here is the ID that Removestorecollection and the goods lists use.
            return Convert.ToInt32(DbHelperSQL.GetSingle(
                "insert into T_Customer_CollectionGoods(GoodId,CustomerId,CreateTime,State) values(@g,@c,getdate(),0);select @@IDENTITY",
                new SqlParameter("@g", good), new SqlParameter("@c", customerId)));
        }

        /// <summary>
        /// Fails the test unless the table holds exactly one row.
        /// </summary>
        private static DataRow One(DataTable t)
        {
            Assert.Equal(1, t.Rows.Count);
            return t.Rows[0];
        }

        private static DataRow Row(DataTable t, string column, object value)
        {
            // Single throws when no row or more than one row matches. Equals compares boxed
            // values, so value must have the column's exact type, such as an int key.
            return t.Rows.Cast<DataRow>().Single(r => r[column].Equals(value));
        }

        [Fact]
        public void FavouriteShopsAreListedAndRemovedAndGoodsShown()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId = TestRows.NewUser("u" + g);
            int customer = new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = userId, State = 0 });
            // The two shops use different payWay values so their rows show different payment
            // labels.
            int s1 = NewShop(userId, "甲" + g, 0), s2 = NewShop(userId, "乙" + g, 1);
            var dal = new T_Customer_CollectionShops();

            int f1 = dal.AddShop(userId, s1);
            dal.AddShop(userId, s2);
            // ScShop reports whether the user's favourites already hold the shop.
            Assert.True(dal.ScShop(userId, s1));
            Assert.True(dal.ScShop(userId, s2));

            DataTable shops = dal.Customerfavorites(userId.ToString());
            Assert.Equal(2, shops.Rows.Count);
            // Rows are looked up by key because the list order is not checked. tbid holds the shop
            // ID and tcid the favourite record ID that AddShop returned.
            Assert.Equal("在线支付", Row(shops, "tbid", s1)["PayWay"]);
            Assert.Equal("货到付款", Row(shops, "tbid", s2)["PayWay"]);
            Assert.Equal("甲" + g, Row(shops, "tcid", f1)["shop"]);

            // Removestore takes the favourite record ID. Afterwards ScShop no longer sees s1, and
            // only s2 is listed.
            Assert.True(dal.Removestore(f1));
            Assert.False(dal.ScShop(userId, s1));
            shops = dal.Customerfavorites(userId.ToString());
            Assert.Equal(s2, (int)One(shops)["tbid"]);

            NewFavouriteGoods(s1, customer, "饺子" + g, 12.5m);
            // The goods list is queried by user ID even though the favourite was stored by
            // customer ID. It reports the price as jiage, the unit with "元/" in front, and the
            // shop hours as qssj.
            DataTable goods = dal.Commoditycollection(userId.ToString());
            DataRow row = One(goods);
            Assert.Equal("饺子" + g, row["Name"]);
            Assert.Equal("甲" + g, row["StoreName"]);
            Assert.Equal(12.5m, row["jiage"]);
            Assert.Equal("元/份", row["Unit"]);
            Assert.Equal("08:00-20:00", row["qssj"]);
        }

        [Fact]
        public void FavouritesOfOthersAndRemovedGoodsAreLeftOut()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId = TestRows.NewUser("u" + g), other = TestRows.NewUser("v" + g);
            int customer = new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = userId, State = 0 });
            int s1 = NewShop(userId, "甲" + g, 2), s2 = NewShop(userId, "乙" + g, 0);
            var dal = new T_Customer_CollectionShops();
            dal.AddShop(userId, s1);
            dal.AddShop(userId, s2);
            // The other user also favourites s2, so the checks below show that each user's list
            // holds only that user's own entries.
            dal.AddShop(other, s2);

            Assert.False(dal.ScShop(other, s1));
            // The second argument is appended as an extra SQL condition, here keeping only the
            // PayWay 2 shop, whose label joins both payment texts.
            DataTable now = dal.Customerfavoritesnow(userId.ToString(), " and tb.PayWay=2");
            DataRow shop = One(now);
            Assert.Equal("在线支付  货到付款", shop["PayWay"]);
            Assert.Equal("08:00-20:00", shop["qssj"]);
            Assert.Equal(s2, (int)One(dal.Customerfavorites(other.ToString()))["tbid"]);

            int cheap = NewFavouriteGoods(s1, customer, "面" + g, 5m);
            int dear = NewFavouriteGoods(s1, customer, "肉" + g, 30m);
            // The price filter keeps the 30 good and drops the 5 one. Once the cheap favourite is
            // removed, the plain list holds only the dear one.
            Assert.Equal(dear, (int)One(dal.Commoditycollectionnow(userId.ToString(), " and tbg.Perice>10"))["ID"]);
            Assert.True(dal.Removestorecollection(cheap));
            Assert.Equal(dear, (int)One(dal.Commoditycollection(userId.ToString()))["ID"]);
        }

        [Fact]
        public void ShopsListFindsTheCustomersRecords()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId = TestRows.NewUser("u" + g);
            int customer = new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = userId, State = 0 });
            int shop = NewShop(userId, "丙" + g, 0);
            var dal = new T_Customer_CollectionShops();
            // Adds the favourite record straight from the model by customer ID, without going
            // through AddShop.
            int id = dal.Add(new LANVATO.Model.T_Customer_CollectionShops { BussinessId = shop, CustomerId = customer, CreateTime = DateTime.Now, State = 0 });

            // GetShopsList takes the user ID. In its result the ID column holds the shop ID.
            DataRow row = Row(dal.GetShopsList(userId).Tables[0], "ID", shop);
            Assert.Equal("丙" + g, row["StoreName"]);
            Assert.Equal(customer, dal.GetModel(id).CustomerId);
        }
    }
}
