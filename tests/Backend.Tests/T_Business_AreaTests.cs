/*
 * Checks the delivery-band data layer; each band gives a shop a radius range and a starting price.
 * Bands are read back and paged, listed by the shop owner's user id through CKQJ and
 * selMaxMaxRadius, changed by Update, and removed by DeleteDD and DeleteList. NewShop hands back
 * the owner's user id because the per-merchant queries take that rather than the shop id.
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
    public class T_Business_AreaTests
    {
        private static int NewShop(out int userId)
        {
            userId = TestRows.NewId();
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = userId, StoreName = "面馆", State = 0 });
        }

        private static int NewBand(int shopId, decimal min, decimal max, decimal price)
        {
            // CreateTime is DateTime.Now; no assertion depends on it.
            return new T_Business_Area().Add(new LANVATO.Model.T_Business_Area
            {
                BusinessId = shopId, MinRadius = min, MaxRadius = max, StartingPerice = price, CreateTime = DateTime.Now, State = 0
            });
        }

        [Fact]
        public void ShopBandsAreStoredPagedAndHiddenWhenDeleted()
        {
            int userId;
            int shop = NewShop(out userId);
            int near = NewBand(shop, 0m, 1.5m, 10m);
            int far = NewBand(shop, 1.5m, 3.25m, 20.5m);
            var dal = new T_Business_Area();

            LANVATO.Model.T_Business_Area model = dal.GetModel(far);
            Assert.Equal(1.5m, model.MinRadius);
            Assert.Equal(3.25m, model.MaxRadius);
            Assert.Equal(20.5m, model.StartingPerice);

            int total;
            // Page size 1 of the 2 bands, ordered by ID descending, gives the later band, far.
            DataTable page = dal.GetbyArea("ID desc", " and BusinessId=" + shop, 1, 1, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(far, Convert.ToInt32(page.Rows[0]["ID"]));

            // CKQJ finds bands through the shop owned by userId. selMaxMaxRadius returns the
            // largest MaxRadius, which is 3.25 while far exists.
            Assert.Equal(2, dal.CKQJ(userId).Rows.Count);
            Assert.Equal(3.25m, Convert.ToDecimal(dal.selMaxMaxRadius(userId).Rows[0]["MaxRadius"]));

            // DeleteDD returns 1 and hides far from CKQJ, so the largest radius drops back to
            // near's 1.5.
            Assert.Equal(1, dal.DeleteDD(far));
            DataTable left = dal.CKQJ(userId);
            Assert.Single(left.Rows);
            Assert.Equal(near, Convert.ToInt32(left.Rows[0]["ID"]));
            Assert.Equal(1.5m, Convert.ToDecimal(dal.selMaxMaxRadius(userId).Rows[0]["MaxRadius"]));
        }

        [Fact]
        public void MerchantBandsSkipDeletedShopsAndOtherUsers()
        {
            int userId, otherUser;
            int shop = NewShop(out userId);
            int other = NewShop(out otherUser);
            int band = NewBand(shop, 0m, 2m, 5m);
            // The other user's band has a larger radius, 9, which must not reach this user's
            // maximum of 2.
            NewBand(other, 0m, 9m, 5m);
            var dal = new T_Business_Area();

            Assert.Equal(band, Convert.ToInt32(((DataRow)Assert.Single(dal.CKQJ(userId).Rows))["ID"]));
            Assert.Equal(2m, Convert.ToDecimal(dal.selMaxMaxRadius(userId).Rows[0]["MaxRadius"]));

            // Setting the shop's State to 1 hides its bands from CKQJ, even though the band rows
            // themselves are unchanged.
            DbHelperSQL.ExecuteSql("update T_Businesses set State=1 where ID=@ID", new SqlParameter("@ID", shop));
            Assert.Empty(dal.CKQJ(userId).Rows);
        }

        [Fact]
        public void EditedBandsReadBackAndDeleteListRemovesOnlyTheListed()
        {
            int userId;
            int shop = NewShop(out userId);
            int a = NewBand(shop, 0m, 1m, 5m), b = NewBand(shop, 1m, 2m, 6m), kept = NewBand(shop, 2m, 3m, 7m);
            var dal = new T_Business_Area();

            LANVATO.Model.T_Business_Area model = dal.GetModel(kept);
            model.MaxRadius = 4.75m;
            model.StartingPerice = 12.34m;
            Assert.True(dal.Update(model));

            // This DeleteList throws FormatException on a non-numeric id, and the count of 3 shows
            // that a was not deleted before the throw.
            Assert.Throws<FormatException>(() => dal.DeleteList(a + ",x"));
            Assert.Equal(3, dal.GetRecordCount("BusinessId=" + shop));

            // A space after the comma is accepted.
            Assert.True(dal.DeleteList(a + ", " + b));
            LANVATO.Model.T_Business_Area left = Assert.Single(dal.GetModelList("BusinessId=" + shop));
            Assert.Equal(kept, left.ID);
            Assert.Equal(4.75m, left.MaxRadius);
            Assert.Equal(12.34m, left.StartingPerice);
        }
    }
}
