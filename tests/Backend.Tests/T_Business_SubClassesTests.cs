/*
 * Checks the subcategory data access class. Helpers create classes, subcategories and pictures,
 * with names tagged by a random suffix. The assertions cover name checks (scoped to one class,
 * global, and excluding one ID), the paging queries and their joined columns, soft versus hard
 * deletion, and the tie to live goods. Soft deletion with GetUpDeleteTo hides a row from the name
 * checks and the pages while GetRecordCount still counts it; Delete and DeleteList remove rows.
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
    public class T_Business_SubClassesTests
    {
        private static int NewClass(string name, int creater)
        {
            return new T_Business_Classes().Add(new LANVATO.Model.T_Business_Classes { ClassName = name, CreateTime = DateTime.Now, Creater = creater, State = 0 });
        }

        private static int NewSub(string name, int parent, int creater)
        {
            return new T_Business_SubClasses().Add(new LANVATO.Model.T_Business_SubClasses { ClassName = name, PrentId = parent, CreateTime = DateTime.Now, Creater = creater, State = 0 });
        }

        private static int NewPicture(int sub, string path, int state)
        {
            return new T_Business_StandardDrawings().Add(new LANVATO.Model.T_Business_StandardDrawings { ChildId = sub, Picture = path, CreateTime = DateTime.Now, State = state });
        }

        [Fact]
        public void SubcategoriesAreStoredWholeCheckedAndPaged()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            // The user's name comes back as UserName in the paged rows, which proves the creator
            // join.
            int user = TestRows.NewUser("管理员" + tag);
            int cls = NewClass("蔬菜" + tag, user);
            string longName = "叶菜类" + tag + "一";
            // The name is 3 + 8 + 1 = 12 characters, so the GetModel round trip shows that a
            // 12-character name is stored whole.
            Assert.Equal(12, longName.Length);
            int leaf = NewSub(longName, cls, user);
            int root = NewSub("根茎" + tag, cls, user);

            Assert.Equal(longName, new T_Business_SubClasses().GetModel(leaf).ClassName);
            var dal = new T_Business_SubClasses();
            Assert.True(dal.Existsname(cls, "根茎" + tag));
            Assert.False(dal.Existsname(cls, "瓜果" + tag));

            int total;
            // The arguments are order column, extra filter starting with " and ", page size, page
            // index, and out total. With page size 1 and page 2 over IDs in ascending order, the
            // single row is the second subcategory, root, while total still reports 2.
            DataTable page = dal.GetPagingTo("tb.ID", " and tb.PrentId=" + cls, 1, 2, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(root, (int)page.Rows[0]["ID"]);
            // tb2 holds the subcategory name and tc1 the parent class name.
            Assert.Equal("根茎" + tag, page.Rows[0]["tb2"]);
            Assert.Equal("蔬菜" + tag, page.Rows[0]["tc1"]);
            Assert.Equal("管理员" + tag, page.Rows[0]["UserName"]);
        }

        [Fact]
        public void NameChecksAreScopedAndUpdateKeepsLongNames()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int clsA = NewClass("甲" + tag, 1);
            int clsB = NewClass("乙" + tag, 1);
            int a = NewSub("同名" + tag, clsA, 1);
            int b = NewSub("别名" + tag, clsA, 1);

            var dal = new T_Business_SubClasses();
            // Existsname only searches one class, so the same name under clsB is not found.
            // ExistsUpName(id, name) looks at other rows only: a's own name does not count for a,
            // but b sees a's.
            Assert.False(dal.Existsname(clsB, "同名" + tag));
            Assert.True(dal.ExistsName("同名" + tag));
            Assert.False(dal.ExistsUpName(a, "同名" + tag));
            Assert.True(dal.ExistsUpName(b, "同名" + tag));

            LANVATO.Model.T_Business_SubClasses model = dal.GetModel(b);
            model.ClassName = "改名后的子类" + tag;
            // Update writes both the new name and the new parent, so the name check afterwards
            // passes under clsB.
            model.PrentId = clsB;
            Assert.True(dal.Update(model));
            Assert.Equal("改名后的子类" + tag, dal.GetModel(b).ClassName);
            Assert.True(dal.Existsname(clsB, "改名后的子类" + tag));

            model.ClassName = "再改" + tag;
            model.PrentId = clsA;
            // GetUpdateTo writes the name but not PrentId: the parent stays clsB even though the
            // model asks for clsA.
            Assert.True(dal.GetUpdateTo(model));
            Assert.Equal(clsB, dal.GetModel(b).PrentId);
            Assert.Equal("再改" + tag, dal.GetModel(b).ClassName);
        }

        [Fact]
        public void DeletedSubcategoriesLeaveChecksAndPages()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int cls = NewClass("类" + tag, 1);
            int gone = NewSub("旧" + tag, cls, 1);
            int kept = NewSub("新" + tag, cls, 1);
            var dal = new T_Business_SubClasses();

            // A soft delete hides the row from both name checks, from ExistsGetSubClassesID, from
            // the page and from GETtbs.
            Assert.True(dal.GetUpDeleteTo(gone));
            Assert.False(dal.Existsname(cls, "旧" + tag));
            Assert.False(dal.ExistsName("旧" + tag));
            Assert.Equal(0, dal.ExistsGetSubClassesID(gone).Rows.Count);
            Assert.Equal(1, dal.ExistsGetSubClassesID(kept).Rows.Count);
            int total;
            DataTable page = dal.GetPagingTo("tb.ID", " and tb.PrentId=" + cls, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(kept, (int)page.Rows[0]["ID"]);
            DataTable tbs = dal.GETtbs(cls.ToString());
            Assert.Single(tbs.Rows);
            // GetRecordCount still counts both rows, so it does not filter out soft-deleted ones.
            Assert.Equal(2, dal.GetRecordCount("PrentId=" + cls));

            Assert.True(dal.Delete(gone));
            Assert.False(dal.Exists(gone));
            // A list made only of a separator and spaces deletes nothing and returns false; quoted
            // IDs with a trailing comma are accepted.
            Assert.False(dal.DeleteList(" , "));
            Assert.True(dal.DeleteList("'" + kept + "',"));
            Assert.Empty(dal.GetModelList("PrentId=" + cls));
        }

        [Fact]
        public void PicturesAndGoodsOfASubcategory()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            int user = TestRows.NewUser("审核" + tag);
            int cls = NewClass("肉" + tag, user);
            int sub = NewSub("猪肉" + tag, cls, user);
            // The dead picture (State 1) is inserted before the live one; GetbyAudit and GETtbs
            // must report the live path, not the first one.
            NewPicture(sub, "/pic/dead" + tag, 1);
            int live = NewPicture(sub, "/pic/live" + tag, 0);
            var dal = new T_Business_SubClasses();

            int total;
            DataTable audit = dal.GetbyAudit("tbs.ID", " and tbs.PrentId=" + cls, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal("猪肉" + tag, audit.Rows[0]["SubClassName"]);
            Assert.Equal("肉" + tag, audit.Rows[0]["ClassName"]);
            Assert.Equal("审核" + tag, audit.Rows[0]["UserName"]);
            Assert.Equal("/pic/live" + tag, audit.Rows[0]["Picture"]);

            DataTable tbs = dal.GETtbs(cls.ToString());
            // tsid carries the picture ID of the subcategory's live picture.
            Assert.Equal(live, (int)tbs.Rows[0]["tsid"]);
            Assert.Equal("/pic/live" + tag, tbs.Rows[0]["Picture"]);

            var goods = new T_Business_Goods();
            // A State 1 good does not count. GoodExistSubClass turns true only once a State 0 good
            // tied to this class and its live picture exists.
            goods.Add(new LANVATO.Model.T_Business_Goods { ParentId = cls, PictureId = live, GoodName = "排骨" + tag, State = 1 });
            Assert.False(dal.GoodExistSubClass(sub.ToString()));
            goods.Add(new LANVATO.Model.T_Business_Goods { ParentId = cls, PictureId = live, GoodName = "里脊" + tag, State = 0 });
            Assert.True(dal.GoodExistSubClass(sub.ToString()));
        }
    }
}
