/*
 * Tests the cart data access class. Helpers make a customer (returning its user ID as well), a
 * shop, goods with their own picture and an optional special price, and cart lines. The tests
 * check the cart view and its formatted prices, the lookup used when the same good is added again,
 * soft and hard deletion, and plain CRUD. selectByCat is keyed by user ID rather than customer ID,
 * which is why NewCustomer hands back the user ID through out.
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
    public class T_Customer_CartTests
    {
        private static int NewCustomer(out int userId)
        {
            // A fresh ID from TestRows.NewId serves as the user ID; no user row is created for it
            // here.
            userId = TestRows.NewId();
            return new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = userId, CustomerName = "顾客", State = 0 });
        }

        private static int NewGood(int shop, string name, decimal price, decimal? special, string unit)
        {
            // Each good gets its own picture row, so the cart view can show a picture path per
            // good.
            int pic = new T_Business_StandardDrawings().Add(new LANVATO.Model.T_Business_StandardDrawings { ChildId = 0, Picture = name + ".png", State = 0 });
            return new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods
            {
                PictureId = pic, BusinessId = shop, IsGrounding = 0, IsSpecialPrice = special.HasValue ? 1 : 0, SpecialPrice = special ?? 0m,
                GoodName = name, Perice = price, Unit = unit, State = 0
            });
        }

        private static int Put(int shop, int customer, int good, decimal number, DateTime time)
        {
            return new T_Customer_Cart().Add(new LANVATO.Model.T_Customer_Cart { StoreId = shop, CustomerId = customer, GoodsId = good, Number = number, CreateTime = time, State = 0 });
        }

        /// <summary>
        /// Asserts exactly one row and returns its ID, for results that must be a single line.
        /// </summary>
        private static int OnlyId(DataTable table)
        {
            Assert.Single(table.Rows);
            return (int)table.Rows[0]["ID"];
        }

        private static int NewShop()
        {
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = TestRows.NewId(), StoreName = "果园", State = 0, PayWay = 1 });
        }

        [Fact]
        public void CartShowsGoodsWithPriceTextFiltersAndEmpties()
        {
            int userId;
            int customer = NewCustomer(out userId);
            int shop = NewShop();
            int apple = NewGood(shop, "苹果", 5.5m, null, "斤");
            int banana = NewGood(shop, "香蕉", 4m, 3m, "把");
            int appleLine = Put(shop, customer, apple, 2m, DateTime.Now);
            int bananaLine = Put(shop, customer, banana, 1.5m, DateTime.Now);
            var dal = new T_Customer_Cart();

            // Empty name and ID arguments apply no filter. Perice is the special price when one is
            // set: banana at 4 with special 3 gives 3 and "3.00元/把", while apple gives "5.50元/斤".
            // The Unit column comes back prefixed with "元/".
            DataTable cart = dal.selectByCat(userId, "", "").Tables[0];
            Assert.Equal(2, cart.Rows.Count);
            DataRow a = cart.Select("ID=" + appleLine)[0], b = cart.Select("ID=" + bananaLine)[0];
            Assert.Equal("5.50元/斤", a["Perice1"]);
            Assert.Equal(5.5m, (decimal)a["Perice"]);
            Assert.Equal("3.00元/把", b["Perice1"]);
            Assert.Equal(3m, (decimal)b["Perice"]);
            Assert.Equal("元/把", b["Unit"]);
            Assert.Equal("果园", b["StoreName"]);
            Assert.Equal("香蕉.png", b["Picture"]);
            Assert.Equal(1.5m, (decimal)b["Number"]);

            // The name and line-ID filters combine: "蕉" matches banana alone, and with apple's
            // line ID as well nothing is returned.
            DataTable named = dal.selectByCat(userId, "蕉", "").Tables[0];
            Assert.Equal(bananaLine, OnlyId(named));
            DataTable chosen = dal.selectByCat(userId, "", appleLine.ToString()).Tables[0];
            Assert.Equal(appleLine, OnlyId(chosen));
            Assert.Empty(dal.selectByCat(userId, "蕉", appleLine.ToString()).Tables[0].Rows);

            // insertData overwrites the line's Number with 3.5 and returns 1 affected row.
            Assert.Equal(1, dal.insertData(appleLine, 3.5m));
            Assert.Equal(3.5m, dal.GetModel(appleLine).Number);

            Assert.True(dal.DeleteCatlist(appleLine + "," + bananaLine));
            Assert.Empty(dal.selectByCat(userId, "", "").Tables[0].Rows);
        }

        [Fact]
        public void AddingAgainFindsTheNewestLiveLineOfThatGoodOnly()
        {
            int userId, otherUser;
            int customer = NewCustomer(out userId), other = NewCustomer(out otherUser);
            int shop = NewShop();
            int pear = NewGood(shop, "梨", 6m, null, "斤");
            // Two lines for the same good, five minutes apart, plus a later line of another
            // customer. slcurtTools returns only this customer's newest live line for that shop
            // and good.
            int older = Put(shop, customer, pear, 1m, DateTime.Now.AddMinutes(-5));
            int newer = Put(shop, customer, pear, 2m, DateTime.Now);
            Put(shop, other, pear, 9m, DateTime.Now.AddMinutes(1));
            var dal = new T_Customer_Cart();

            Assert.Equal(newer, OnlyId(dal.slcurtTools(shop, customer, pear)));
            Assert.Equal(2, dal.selectByCat(userId, "", "").Tables[0].Rows.Count);

            // After DeleteCat removes the newer line, the older one is returned. DeleteCatPL then
            // sets it to State 1, so the lookup finds nothing, yet GetModel still reads the row.
            Assert.True(dal.DeleteCat(newer));
            Assert.Equal(older, (int)dal.slcurtTools(shop, customer, pear).Rows[0]["ID"]);
            Assert.True(dal.DeleteCatPL(older.ToString()));
            Assert.Empty(dal.slcurtTools(shop, customer, pear).Rows);
            Assert.Equal(1, dal.GetModel(older).State);
            // The other customer's line is untouched by these deletions.
            Assert.Single(dal.selectByCat(otherUser, "", "").Tables[0].Rows);
        }

        [Fact]
        public void LineIsStoredUpdatedAndDeleted()
        {
            int userId;
            int customer = NewCustomer(out userId);
            var dal = new T_Customer_Cart();
            DateTime time = new DateTime(2024, 5, 6, 7, 8, 9);
            // Shop 11 and good 22 are plain numbers; no shop or good is created for this line.
            int id = Put(11, customer, 22, 1.25m, time);

            LANVATO.Model.T_Customer_Cart model = dal.GetModel(id);
            Assert.Equal(1.25m, model.Number);
            Assert.Equal(time, model.CreateTime);
            Assert.Equal(22, model.GoodsId);
            model.Number = 4m;
            model.Null1 = "备注";
            Assert.True(dal.Update(model));
            Assert.Equal("备注", dal.GetModelList("CustomerId=" + customer)[0].Null1);
            Assert.Equal(1, dal.GetRecordCount("Number=4 and CustomerId=" + customer));

            int second = Put(11, customer, 23, 1m, time);
            // After Delete, Exists is false and GetModel returns null instead of throwing.
            Assert.True(dal.Delete(id));
            Assert.False(dal.Exists(id));
            Assert.Null(dal.GetModel(id));
            Assert.True(dal.DeleteList(second.ToString()));
            Assert.Equal(0, dal.GetRecordCount("CustomerId=" + customer));

            string title = "公告" + Guid.NewGuid().ToString("N");
            // The announcement's title is unique, so its Content can be found in the full list
            // that selectBysTo returns.
            DbHelperSQL.ExecuteSql("insert into T_Announcement(Title,ReleaseTime,Content,State) values(@t,getdate(),@c,0)", new SqlParameter("@t", title), new SqlParameter("@c", "内容"));
            Assert.Equal("内容", dal.selectBysTo().Select("Title='" + title + "'")[0]["Content"]);
        }
    }
}
