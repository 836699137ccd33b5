/*
 * Exercises the standard-drawing data access class against the database. Helpers insert
 * subcategories and pictures, and each test tags its rows with a random eight-character suffix so
 * assertions only look at rows it created. The tests cover sibling lookup by picture, the link to
 * live goods, the storefront image lists, and update, naming and deletion. The xUnit collection
 * attribute groups these tests with the other database tests so they do not run in parallel
 * against the same tables.
 */
using System;
using System.Data;
using LANVATO.DAL;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class T_Business_StandardDrawingsTests
    {
        /// <summary>
        /// Creates a live subcategory (State 0) under parent 1 and returns the new ID that Add
        /// reports.
        /// </summary>
        private static int NewSub(string name)
        {
            return new T_Business_SubClasses().Add(new LANVATO.Model.T_Business_SubClasses { ClassName = name, PrentId = 1, CreateTime = DateTime.Now, State = 0 });
        }

        private static int NewPicture(int sub, string path, int state)
        {
            return new T_Business_StandardDrawings().Add(new LANVATO.Model.T_Business_StandardDrawings { ChildId = sub, Picture = path, CreateTime = DateTime.Now, Creater = 1, State = state });
        }

        /// <summary>
        /// Counts matching rows with a DataTable.Select filter expression, with the value wrapped
        /// in single quotes; the values passed here are tag-built paths and IDs that contain no
        /// quotes.
        /// </summary>
        private static int Count(DataTable table, string column, string value)
        {
            return table.Select(column + " = '" + value + "'").Length;
        }

        [Fact]
        public void PicturesOfASubcategoryAreFoundAndTiedToLiveGoods()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int sub = NewSub("子类" + tag);
            int front = NewPicture(sub, "/std/正面" + tag + ".jpg", 0);
            int back = NewPicture(sub, "/std/背面" + tag + ".jpg", 0);
            // A picture under a different subcategory is a decoy. AllIDimg, given front's ID, must
            // return only the pictures that share front's subcategory, so the count is 2 and not
            // 3.
            NewPicture(NewSub("别的" + tag), "/std/别的" + tag + ".jpg", 0);
            var dal = new T_Business_StandardDrawings();

            DataTable same = dal.AllIDimg(front.ToString()).Tables[0];
            Assert.Equal(2, same.Rows.Count);
            Assert.Equal(1, Count(same, "ID", back.ToString()));

            // GoodExistPic stays false until a good with State 0 references the picture.
            Assert.False(dal.GoodExistPic(back.ToString()));
            new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods { PictureId = back, GoodName = "货" + tag, State = 0 });
            Assert.True(dal.GoodExistPic(back.ToString()));

            // GetSPXL lists live pictures, and front's path appears in it exactly once.
            Assert.Equal(1, Count(dal.GetSPXL(), "Picture", "/std/正面" + tag + ".jpg"));
        }

        [Fact]
        public void OnlyLiveRowsCountForGoodsAndPicturePaths()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int sub = NewSub("子类" + tag);
            // The picture and its good are both created with State 1, and neither GoodExistPic nor
            // GetSPXL counts them.
            int dead = NewPicture(sub, "/std/dead" + tag, 1);
            var dal = new T_Business_StandardDrawings();

            new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods { PictureId = dead, GoodName = "下架" + tag, State = 1 });
            Assert.False(dal.GoodExistPic(dead.ToString()));
            Assert.Equal(0, Count(dal.GetSPXL(), "Picture", "/std/dead" + tag));

            var classes = new T_Business_Classes();
            classes.Add(new LANVATO.Model.T_Business_Classes { ClassName = "活" + tag, Picture = "/cls/live" + tag, State = 0 });
            classes.Add(new LANVATO.Model.T_Business_Classes { ClassName = "删" + tag, Picture = "/cls/dead" + tag, State = 1 });
            // GetSPDL returns class pictures only for State 0 classes, and GetSPLogo does the same
            // for shop logos below.
            DataTable spdl = dal.GetSPDL();
            Assert.Equal(1, Count(spdl, "Picture", "/cls/live" + tag));
            Assert.Equal(0, Count(spdl, "Picture", "/cls/dead" + tag));

            var shops = new T_Businesses();
            shops.Add(new LANVATO.Model.T_Businesses { StoreName = "开" + tag, BtoreLogoUrl = "/logo/open" + tag, State = 0 });
            shops.Add(new LANVATO.Model.T_Businesses { StoreName = "关" + tag, BtoreLogoUrl = "/logo/shut" + tag, State = 1 });
            DataTable logos = dal.GetSPLogo();
            Assert.Equal(1, Count(logos, "BtoreLogoUrl", "/logo/open" + tag));
            Assert.Equal(0, Count(logos, "BtoreLogoUrl", "/logo/shut" + tag));
        }

        [Fact]
        public void PicturesAreUpdatedNamedAndDeleted()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int sub = NewSub("牛肉" + tag);
            int a = NewPicture(sub, "/std/a" + tag, 0);
            int b = NewPicture(sub, "/std/b" + tag, 0);
            int c = NewPicture(sub, "/std/c" + tag, 0);
            var dal = new T_Business_StandardDrawings();

            // Update and UpdateInfo are called on the same model. The reads afterwards show that
            // the Picture written by Update persists and that Null1 is written by UpdateInfo.
            LANVATO.Model.T_Business_StandardDrawings model = dal.GetModel(a);
            Assert.Equal(sub, model.ChildId);
            model.Picture = "/std/新" + tag;
            Assert.True(dal.Update(model));
            model.Null1 = "备注";
            Assert.True(dal.UpdateInfo(model));
            Assert.Equal("/std/新" + tag, dal.GetModel(a).Picture);
            Assert.Equal("备注", dal.GetModel(a).Null1);

            // GETztp joins each picture of the subcategory to the subcategory's name, so three
            // pictures give three rows that each carry ClassName.
            DataTable named = dal.GETztp(sub.ToString());
            Assert.Equal(3, named.Rows.Count);
            Assert.Equal("牛肉" + tag, named.Rows[0]["ClassName"]);

            Assert.True(dal.Delete(a));
            Assert.False(dal.Exists(a));
            // DeleteList takes a comma-separated ID string and accepts a space after the comma;
            // once a, b and c are gone, the subcategory has no pictures left.
            Assert.True(dal.DeleteList(b + ", " + c));
            Assert.Equal(0, dal.GetRecordCount("ChildId=" + sub));
        }
    }
}
