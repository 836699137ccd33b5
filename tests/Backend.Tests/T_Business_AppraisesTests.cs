/*
 * Checks the shop-review data layer: adding, editing, ordered listing and deleting reviews, and
 * how DeleteList treats ids that are not numbers. Each test uses a fresh shop id from
 * TestRows.NewId and counts only that shop's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVATO.DAL;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class T_Business_AppraisesTests
    {
        private static int NewReview(int shopId, int appraiser, string note)
        {
            // AppraiseTime is a fixed value, so the read-back can compare it exactly.
            return new T_Business_Appraises().Add(new LANVATO.Model.T_Business_Appraises
            {
                BusinessId = shopId, Appraiser = appraiser, AppraiseType = 1, Note = note, AppraiseTime = new DateTime(2024, 5, 6, 7, 8, 9), State = 0
            });
        }

        [Fact]
        public void ShopReviewsAreAddedEditedListedAndDeleted()
        {
            int shop = TestRows.NewId();
            var dal = new T_Business_Appraises();
            int good = NewReview(shop, 11, "好吃");
            int bad = NewReview(shop, 12, "太咸");

            LANVATO.Model.T_Business_Appraises model = dal.GetModel(bad);
            model.Note = "还行";
            model.AppraiseType = 2;
            Assert.True(dal.Update(model));

            // A top count of 0 with order ID returns every review of the shop, lowest id first.
            List<LANVATO.Model.T_Business_Appraises> list = dal.GetModelList(0, "BusinessId=" + shop, "ID");
            Assert.Equal(new[] { good, bad }, list.Select(m => m.ID));
            Assert.Equal("好吃", list[0].Note);
            Assert.Equal("还行", list[1].Note);
            Assert.Equal(2, list[1].AppraiseType);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), list[1].AppraiseTime);

            Assert.True(dal.Delete(good));
            Assert.False(dal.Exists(good));
            Assert.Null(dal.GetModel(good));
            Assert.Equal(1, dal.GetRecordCount("BusinessId=" + shop));
        }

        [Fact]
        public void DeleteListSkipsIdsThatAreNotNumbers()
        {
            int shop = TestRows.NewId();
            var dal = new T_Business_Appraises();
            int a = NewReview(shop, 1, "a"), b = NewReview(shop, 2, "b"), kept = NewReview(shop, 3, "c");

            // A list with no numeric id deletes nothing and returns false.
            Assert.False(dal.DeleteList("x, ,y"));
            Assert.Equal(3, dal.GetRecordCount("BusinessId=" + shop));

            // Spaces are trimmed and the non-numeric x is skipped, so a and b are deleted and only
            // kept remains.
            Assert.True(dal.DeleteList(a + ", x," + b + " "));
            Assert.Equal(new[] { kept }, dal.GetModelList("BusinessId=" + shop).Select(m => m.ID));
        }
    }
}
