/*
 * Checks the partner data layer: paged and joined lists that show the partner's shop and the
 * category whose id is stored as text in Null3, the soft delete DeletePartner, and the plain
 * record methods. Helpers add a shop, a category and a partner tied to both. The where fragment
 * passed to the paged lists includes tbp.State=0, which is how soft-deleted partners drop out of
 * them here.
 */
using System;
using System.Data;
using LANVATO.DAL;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class T_Business_PartnerTests
    {
        private static int NewShop(string name)
        {
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = TestRows.NewId(), StoreName = name, State = 0 });
        }

        private static int NewClass(string name)
        {
            return new T_Business_Classes().Add(new LANVATO.Model.T_Business_Classes { ClassName = name, State = 0 });
        }

        private static int NewPartner(int shop, int cls, string name)
        {
            // Null3 holds the category id as a string, and the joined lists read ClassName through
            // it.
            return new T_Business_Partner().Add(new LANVATO.Model.T_Business_Partner
            {
                BusinessId = shop, Name = name, Tel = "138", BankName = "工行", BankAccount = "6222", File = name + ".doc", State = 0, Null3 = cls.ToString()
            });
        }

        [Fact]
        public void PartnersArePagedWithShopAndClassAndLeaveWhenDeleted()
        {
            string store = "店" + Guid.NewGuid().ToString("N");
            int shop = NewShop(store);
            int fruit = NewClass("水果"), meat = NewClass("肉类");
            int zhang = NewPartner(shop, fruit, "张三");
            int li = NewPartner(shop, meat, "李四");
            var dal = new T_Business_Partner();
            string where = " and tbp.State=0 and tbp.BusinessId=" + shop;

            int total;
            // Page size 1, page 2, ordered by ID, gives the second partner, li. The row carries
            // its store name, its category 肉类 and the shop id as tbid.
            DataTable page = dal.GetPartnerList("tbp.ID", where, 1, 2, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(li, (int)page.Rows[0]["ID"]);
            Assert.Equal("李四", page.Rows[0]["Name"]);
            Assert.Equal(store, page.Rows[0]["StoreName"]);
            Assert.Equal("肉类", page.Rows[0]["ClassName"]);
            Assert.Equal(shop, (int)page.Rows[0]["tbid"]);

            // DeletePartner returns the number of rows set to State 1; with State=0 in the filter,
            // only li remains.
            Assert.Equal(1, dal.DeletePartner(zhang.ToString()));
            page = dal.GetPartnerList("tbp.ID", where, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(li, (int)page.Rows[0]["ID"]);
            Assert.Single(dal.GetPartnerList2(where).Rows);
        }

        [Fact]
        public void JoinedListsCarryTheClassOfNull3()
        {
            int shop = NewShop("伙伴店");
            int fruit = NewClass("水果"), meat = NewClass("肉类");
            int zhang = NewPartner(shop, fruit, "张三");
            int li = NewPartner(shop, meat, "李四");
            var dal = new T_Business_Partner();

            // The where fragment also carries the order by, so rows come in insertion order; fe is
            // the file name.
            DataTable all = dal.getPartnerAll("tbp.BusinessId=" + shop + " order by tbp.ID").Tables[0];
            Assert.Equal(2, all.Rows.Count);
            Assert.Equal("水果", all.Rows[0]["ClassName"]);
            Assert.Equal("张三.doc", all.Rows[0]["fe"]);
            Assert.Equal("肉类", all.Rows[1]["ClassName"]);

            DataTable one = dal.PartnerIDInfo("tbp.ID=" + li).Tables[0];
            Assert.Single(one.Rows);
            Assert.Equal("伙伴店", one.Rows[0]["StoreName"]);
            // n3 is Null3, the category id as text.
            Assert.Equal(meat.ToString(), one.Rows[0]["n3"]);

            // GetPartnerList2 can filter on the joined category name, and tbcid is that category's
            // id.
            DataTable two = dal.GetPartnerList2(" and tbp.BusinessId=" + shop + " and tbc.ClassName='水果'");
            Assert.Single(two.Rows);
            Assert.Equal(zhang, (int)two.Rows[0]["ID"]);
            Assert.Equal(fruit, (int)two.Rows[0]["tbcid"]);
        }

        [Fact]
        public void RecordIsStoredUpdatedAndRemovedOnlyByValidIds()
        {
            int shop = NewShop("记录店");
            int cls = NewClass("蔬菜");
            var dal = new T_Business_Partner();
            int id = dal.Add(new LANVATO.Model.T_Business_Partner
            {
                BusinessId = shop, Name = "王五", Tel = "139", BankName = "农行", BankAccount = "6228", File = "w.doc", State = 0, Null3 = cls.ToString(), Null5 = "备注"
            });

            LANVATO.Model.T_Business_Partner model = dal.GetModel(id);
            Assert.Equal("王五", model.Name);
            Assert.Equal("w.doc", model.File);
            Assert.Equal("备注", model.Null5);
            Assert.Equal(shop, model.BusinessId);
            model.Name = "赵六";
            model.File = "z.doc";
            Assert.True(dal.Update(model));
            Assert.Equal("z.doc", dal.GetModelList("BusinessId=" + shop)[0].File);
            Assert.Equal(1, dal.GetRecordCount("Name='赵六' and BusinessId=" + shop));

            // An empty or non-numeric list updates nothing. In x plus the id, x is skipped and the
            // one partner is marked deleted.
            Assert.Equal(0, dal.DeletePartner(""));
            Assert.Equal(0, dal.DeletePartner("x"));
            Assert.Equal(1, dal.DeletePartner("x," + id));
            Assert.Equal(1, dal.GetModel(id).State);
            // DeleteList returns false for x but accepts the id wrapped in single quotes; after
            // that the row is gone and GetModel returns null.
            Assert.False(dal.DeleteList("x"));
            Assert.True(dal.DeleteList("'" + id + "'"));
            Assert.False(dal.Exists(id));
            Assert.Null(dal.GetModel(id));
        }
    }
}
