/*
 * Checks the category data layer against a real database. It covers adding through Add and AddSp,
 * name checks that skip deleted categories and the category being edited, soft and hard deletes,
 * paged and joined lists, and whether goods or partners use a category. Names carry an
 * eight-character tag from a fresh GUID, so lookups by name or by a like pattern see only this
 * test's rows. GetUpDelete soft-deletes by setting State to 1; Exists and GetModel still find the
 * row afterwards.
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
    public class T_Business_ClassesTests
    {
        private static LANVATO.Model.T_Business_Classes Model(string name, int creater)
        {
            // CreateTime is fixed to a whole second, so it compares exactly after the round trip.
            return new LANVATO.Model.T_Business_Classes { ClassName = name, Picture = "/class/" + name + ".png", CreateTime = new DateTime(2024, 5, 6, 7, 8, 9), Creater = creater, State = 0 };
        }

        [Fact]
        public void CategoriesAreAddedCheckedRenamedPagedAndTiedToGoods()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int user = TestRows.NewUser("管理员" + tag);
            var dal = new T_Business_Classes();
            int veg = dal.Add(Model("蔬菜" + tag, user));
            int fruit = dal.AddSp(Model("水果" + tag, user));

            Assert.True(dal.ExistsName("蔬菜" + tag));
            Assert.False(dal.ExistsName("肉类" + tag));

            LANVATO.Model.T_Business_Classes model = dal.GetModel(fruit);
            Assert.Equal("水果" + tag, model.ClassName);
            Assert.Equal(new DateTime(2024, 5, 6, 7, 8, 9), model.CreateTime);
            Assert.Equal(user, model.Creater);
            model.ClassName = "鲜果" + tag;
            Assert.True(dal.Update(model));
            Assert.Equal("鲜果" + tag, dal.GetModel(fruit).ClassName);

            int total;
            // Page size 1, page 1, ordered by ID descending, returns the later category. UserName
            // is joined from the creator, and time is the creation time as text to the second.
            DataTable page = dal.GetbyAgencys("tb.ID desc", " and tb.Creater=" + user, 1, 1, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(fruit, Convert.ToInt32(page.Rows[0]["ID"]));
            Assert.Equal("鲜果" + tag, page.Rows[0]["ClassName"]);
            Assert.Equal("管理员" + tag, page.Rows[0]["UserName"]);
            Assert.Equal("2024-05-06 07:08:09", page.Rows[0]["time"]);

            // GoodExistClass turns true once a good has the category as its ParentId, and stays
            // false for a category with no goods.
            Assert.False(dal.GoodExistClass(veg.ToString()));
            new T_Business_Goods().Add(new LANVATO.Model.T_Business_Goods { ParentId = veg, GoodName = "白菜" + tag, State = 0 });
            Assert.True(dal.GoodExistClass(veg.ToString()));
            Assert.False(dal.GoodExistClass(fruit.ToString()));
        }

        [Fact]
        public void NameChecksSkipTheCategoryItselfAndDeletedOnes()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var dal = new T_Business_Classes();
            int a = dal.Add(Model("甲" + tag, 1));
            int b = dal.Add(Model("乙" + tag, 1));

            // ExistsUpName ignores the category with the given id. So a's own name is not a clash
            // for a, but it is for b.
            Assert.False(dal.ExistsUpName(a, "甲" + tag));
            Assert.True(dal.ExistsUpName(b, "甲" + tag));

            // After GetUpDelete, a's name no longer counts as taken, and ExistsID and ExistsGetID
            // return no rows for it. Exists and GetModel still find it, with State 1.
            Assert.True(dal.GetUpDelete(a));
            Assert.False(dal.ExistsName("甲" + tag));
            Assert.False(dal.ExistsUpName(b, "甲" + tag));
            Assert.Equal(0, dal.ExistsID(a).Rows.Count);
            Assert.Equal(0, dal.ExistsGetID(a).Rows.Count);
            Assert.Equal(b, (int)dal.ExistsGetID(b).Rows[0]["ID"]);
            Assert.True(dal.Exists(a));
            Assert.Equal(1, dal.GetModel(a).State);
        }

        [Fact]
        public void DeletesRemoveRowsAndSkipWhatIsNotAnId()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            var dal = new T_Business_Classes();
            int a = dal.Add(Model("删" + tag, 1));
            int b = dal.Add(Model("除" + tag, 1));
            int c = dal.Add(Model("留" + tag, 1));

            Assert.True(dal.Delete(a));
            // A second Delete of the same id finds no row and returns false.
            Assert.False(dal.Delete(a));
            Assert.False(dal.Exists(a));
            // A list with no numeric id returns false, and non-numeric entries in a mixed list are
            // skipped.
            Assert.False(dal.DeleteList("x, "));
            Assert.True(dal.DeleteList(b + ", x"));
            Assert.False(dal.Exists(b));
            // The like pattern ends with the tag, so it matches only the three names made here,
            // and only c is left.
            Assert.Equal(1, dal.GetRecordCount("ClassName like '%" + tag + "'"));
            Assert.Equal(c, dal.GetModelList("ClassName like '%" + tag + "'")[0].ID);
        }

        [Fact]
        public void InfoListKeepsTheNewestOfEachNameWithItsCreator()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int user = TestRows.NewUser("录入员" + tag);
            var dal = new T_Business_Classes();
            dal.Add(Model("面食" + tag, user));
            // Two categories share the name 面食, and GetListInfo keeps only the newer one. The
            // expected order puts rice, the highest id, first.
            int newer = dal.AddSp(Model("面食" + tag, user));
            int rice = dal.Add(Model("米饭" + tag, user));

            DataTable info = dal.GetListInfo("t.Creater=" + user).Tables[0];
            Assert.Equal(2, info.Rows.Count);
            Assert.Equal(rice, (int)info.Rows[0]["ID"]);
            Assert.Equal(newer, (int)info.Rows[1]["ID"]);
            Assert.Equal("录入员" + tag, info.Rows[1]["UserName"]);

            // A random shop id above a million keeps this partner row apart from others. Its Null3
            // holds the category id as text, which GetListMax joins to return the class name.
            int shop = new Random().Next(1000000, int.MaxValue);
            DbHelperSQL.ExecuteSql("insert into T_Business_Partner(BusinessId,Name,State,Null3) values (@b,@n,0,@c)",
                new SqlParameter("@b", shop), new SqlParameter("@n", "伙伴" + tag), new SqlParameter("@c", rice.ToString()));
            DataTable held = dal.GetListMax("tbp.BusinessId=" + shop).Tables[0];
            Assert.Single(held.Rows);
            Assert.Equal("米饭" + tag, held.Rows[0]["ClassName"]);

            // A top count of 1, ordered by ID descending, returns only the last category added.
            var top = dal.GetModelList(1, "Creater=" + user, "ID desc");
            Assert.Single(top);
            Assert.Equal(rice, top[0].ID);
        }
    }
}
