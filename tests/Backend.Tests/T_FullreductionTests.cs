/*
 * Tests the full-reduction offers for a shop ID b_ID. Each offer keeps its threshold Price and its
 * reduce amount as strings, and the Exists2 checks treat State 0 as live. Shop IDs come from
 * TestRows.NewId, and no shop row is created.
 */
using System;
using System.Data;
using LANVATO.DAL;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class T_FullreductionTests
    {
        private static int NewOffer(int shop, string price, string reduce, int state)
        {
            return new T_Fullreduction().Add(new LANVATO.Model.T_Fullreduction { b_ID = shop, Price = price, reduce = reduce, State = state });
        }

        [Fact]
        public void OffersAreOrderedByValueAndPaged()
        {
            int shop = TestRows.NewId();
            int big = NewOffer(shop, "100", "15", 0);
            int small = NewOffer(shop, "20", "3", 0);
            var dal = new T_Fullreduction();

            // Offers come back ordered by value, so "20" comes before "100", which a plain text
            // sort would reverse.
            DataTable offers = dal.GetYh1("b_ID=" + shop + " and State=0").Tables[0];
            Assert.Equal(2, offers.Rows.Count);
            Assert.Equal(small, Convert.ToInt32(offers.Rows[0]["ID"]));
            Assert.Equal("100", offers.Rows[1]["Price"]);
            Assert.Equal("15", offers.Rows[1]["reduce"]);
            Assert.True(dal.Exists2(shop));

            int total;
            // Page size 1, page 2 in ID order, returns the offer added second.
            DataTable page = dal.GetTF("ID", " and b_ID=" + shop, 1, 2, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(small, Convert.ToInt32(page.Rows[0]["ID"]));
        }

        [Fact]
        public void OnlyLiveOffersCountForTheShop()
        {
            int shop = TestRows.NewId();
            int off = NewOffer(shop, "50", "5", 1);
            var dal = new T_Fullreduction();
            // Exists finds the offer by ID whatever its State, while Exists2 looks only for live
            // offers of the shop.
            Assert.True(dal.Exists(off));
            Assert.False(dal.Exists2(shop));

            LANVATO.Model.T_Fullreduction model = dal.GetModel(off);
            model.State = 0;
            model.reduce = "8";
            Assert.True(dal.Update(model));
            Assert.True(dal.Exists2(shop));
            // After the update makes the offer live, Getyh returns the new reduce value.
            DataTable best = dal.Getyh("b_ID=" + shop + " and State=0").Tables[0];
            Assert.Equal("8", best.Rows[0]["reduce"]);
        }

        [Fact]
        public void DeleteListRefusesABadListAndDeletesAGoodOne()
        {
            int shop = TestRows.NewId();
            int a = NewOffer(shop, "30", "3", 0);
            int b = NewOffer(shop, "60", "7", 0);
            int c = NewOffer(shop, "90", "12", 0);
            var dal = new T_Fullreduction();

            // A list holding a non-numeric entry deletes nothing and returns false, so all three
            // offers remain.
            Assert.False(dal.DeleteList(a + ",x"));
            Assert.Equal(3, dal.GetRecordCount("b_ID=" + shop));

            Assert.True(dal.DeleteList(a + "," + b));
            Assert.True(dal.Delete(c));
            Assert.Empty(dal.GetModelList("b_ID=" + shop));
            // Deleting an ID that is already gone returns false.
            Assert.False(dal.Delete(c));
        }
    }
}
