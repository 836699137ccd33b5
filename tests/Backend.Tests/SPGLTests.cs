/*
 * Exercises SPGL against a real database: it records which catalogue entries a shop has picked at
 * three levels, and it lists the catalogue itself. NewEntry inserts rows straight into the
 * lanvato_cp_dl, lanvato_cp_xl and lanvato_cp_xxl tables. Picks are then made through SPGL under
 * the shop number held in the static LoginModel.BH, so that field must be set before each Add or
 * Delete call. Lists are read back through where-clause strings and checked column by column.
 */
using System.Data;
using System.Data.SqlClient;
using DDCX;
using LANVATO.DBUtility;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The db collection keeps these tests from running in parallel with the others. That matters
    /// because LoginModel.BH is one static value shared by all of them.
    /// </summary>
    [Collection("db")]
    public class SPGLTests
    {
        // a catalogue entry of the given level (lanvato_cp_dl, lanvato_cp_xl, lanvato_cp_xxl)
        private static int NewEntry(string table, string pic, int type = 1)
        {
            // Ids come from TestRows.NewId and are written explicitly, so each test works only on
            // rows it created.
            int id = TestRows.NewId();
            // Only the top level has title and type columns; the other two levels share pname and
            // pic. The table name is spliced into the SQL text, so only those two table names suit
            // the else branch.
            if (table == "lanvato_cp_dl")
                DbHelperSQL.ExecuteSql("insert into lanvato_cp_dl(id,title,pic,type) values(@id,'主食',@pic,@type)",
                    new SqlParameter("@id", id), new SqlParameter("@pic", pic), new SqlParameter("@type", type));
            else
                DbHelperSQL.ExecuteSql("insert into " + table + "(id,pname,pic) values(@id,'面',@pic)",
                    new SqlParameter("@id", id), new SqlParameter("@pic", pic));
            return id;
        }

        [Fact]
        public void ShopChoosesAndUnchoosesEntries()
        {
            string shop = TestRows.NewId().ToString(), other = TestRows.NewId().ToString();
            int dl = NewEntry("lanvato_cp_dl", "dl.jpg"), xl = NewEntry("lanvato_cp_xl", "xl.jpg"), xxl = NewEntry("lanvato_cp_xxl", "xxl.jpg");
            var dal = new SPGL();
            // The other shop picks the same third-level entry at 20 first, so the test can show
            // that the deletes below leave that pick alone.
            LoginModel.BH = other;
            dal.AddXXL(xxl.ToString(), "牛肉面", "20", "");
            LoginModel.BH = shop;
            Assert.Equal(1, dal.AddDL(dl.ToString()));
            Assert.Equal(1, dal.AddXL(xl.ToString(), "面食"));
            Assert.Equal(1, dal.AddXXL(xxl.ToString(), "牛肉面", "18.5", "大碗"));

            // Top-level picks are filtered on d.type, while the lower levels use d.uid; both hold
            // the shop number.
            DataTable dls = dal.GetListYXZSPDL("d.type=" + shop).Tables[0];
            Assert.Single(dls.Rows);
            Assert.Equal(dl, (int)dls.Rows[0]["did"]);
            Assert.Equal("dl.jpg", dls.Rows[0]["pic"]);
            DataTable xls = dal.GetListYXZSPXL("d.uid=" + shop).Tables[0];
            Assert.Single(xls.Rows);
            Assert.Equal("面食", xls.Rows[0]["pname"]);
            Assert.Equal("xl.jpg", xls.Rows[0]["pic"]);
            DataTable xxls = dal.GetListYXZSPXXL("d.uid=" + shop).Tables[0];
            Assert.Single(xxls.Rows);
            // The price passed as the string 18.5 comes back as a decimal column.
            Assert.Equal(18.5m, (decimal)xxls.Rows[0]["pri"]);
            Assert.Equal("大碗", xxls.Rows[0]["txt"]);
            Assert.Equal("xxl.jpg", xxls.Rows[0]["pic"]);

            // Deletes act on the shop in LoginModel.BH. Each returns true here and removes only
            // that shop's pick, as the other shop's row kept at 20 shows below.
            Assert.True(dal.DeleteDL(dl.ToString()));
            Assert.True(dal.DeleteXL(xl.ToString()));
            Assert.True(dal.DeleteXXL(xxl.ToString()));
            Assert.Empty(dal.GetListYXZSPDL("d.type=" + shop).Tables[0].Rows);
            Assert.Empty(dal.GetListYXZSPXL("d.uid=" + shop).Tables[0].Rows);
            Assert.Empty(dal.GetListYXZSPXXL("d.uid=" + shop).Tables[0].Rows);
            DataTable kept = dal.GetListYXZSPXXL("d.uid=" + other).Tables[0];
            Assert.Single(kept.Rows);
            Assert.Equal(20m, (decimal)kept.Rows[0]["pri"]);
        }

        [Fact]
        public void UnchoosingAnotherShopsEntryChangesNothing()
        {
            string shop = TestRows.NewId().ToString(), other = TestRows.NewId().ToString();
            int dl = NewEntry("lanvato_cp_dl", "dl.jpg"), xl = NewEntry("lanvato_cp_xl", "xl.jpg");
            var dal = new SPGL();
            LoginModel.BH = other;
            dal.AddDL(dl.ToString());
            dal.AddXL(xl.ToString(), "面食");

            LoginModel.BH = shop;
            // The entries were picked by the other shop, so deletes under this shop match nothing
            // and return false, as does a delete for an id never picked.
            Assert.False(dal.DeleteDL(dl.ToString()));
            Assert.False(dal.DeleteXL(xl.ToString()));
            Assert.False(dal.DeleteXXL(TestRows.NewId().ToString()));
            Assert.Single(dal.GetListYXZSPDL("d.type=" + other).Tables[0].Rows);
            Assert.Single(dal.GetListYXZSPXL("d.uid=" + other).Tables[0].Rows);
        }

        [Fact]
        public void CatalogueTopLevelShowsOnlyTypeOne()
        {
            // Type 2 marks a top-level entry that GetListSPDL must leave out, both when its id is
            // asked for and when the where clause is empty.
            int shown = NewEntry("lanvato_cp_dl", "a.jpg", 1), hidden = NewEntry("lanvato_cp_dl", "b.jpg", 2);
            int xl = NewEntry("lanvato_cp_xl", "xl.jpg"), xxl = NewEntry("lanvato_cp_xxl", "xxl.jpg");
            var dal = new SPGL();

            DataTable top = dal.GetListSPDL("id in (" + shown + "," + hidden + ")").Tables[0];
            Assert.Single(top.Rows);
            Assert.Equal(shown, (int)top.Rows[0]["id"]);
            Assert.Equal("a.jpg", top.Rows[0]["pic"]);
            // An empty where clause lists the whole level, so the test's row is found with
            // DataTable.Select rather than by position.
            Assert.Single(dal.GetListSPDL("").Tables[0].Select("id=" + shown));
            Assert.Empty(dal.GetListSPDL("").Tables[0].Select("id=" + hidden));

            Assert.Equal("xl.jpg", dal.GetListSPXL("id=" + xl).Tables[0].Rows[0]["pic"]);
            Assert.Single(dal.GetListSPXL("").Tables[0].Select("id=" + xl));
            Assert.Equal("xxl.jpg", dal.GetListSPXXL("id=" + xxl).Tables[0].Rows[0]["pic"]);
            Assert.Single(dal.GetListSPXXL("").Tables[0].Select("id=" + xxl));
        }
    }
}
