using System;
using System.Data;
using LANVATO.DAL;
using Xunit;

namespace Backend.Tests
{
    [Collection("db")]
    public class T_Business_AreaTests
    {
        private static readonly Random random = new Random();

        private static int NewShop(out int userId)
        {
            userId = random.Next(1000000, int.MaxValue);
            return new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = userId, StoreName = "面馆", State = 0 });
        }

        private static int NewBand(int shopId, decimal min, decimal max, decimal price)
        {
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
            DataTable page = dal.GetbyArea("ID desc", " and BusinessId=" + shop, 1, 1, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(far, Convert.ToInt32(page.Rows[0]["ID"]));

            Assert.Equal(2, dal.CKQJ(userId).Rows.Count);
            Assert.Equal(3.25m, Convert.ToDecimal(dal.selMaxMaxRadius(userId).Rows[0]["MaxRadius"]));

            Assert.Equal(1, dal.DeleteDD(far));
            DataTable left = dal.CKQJ(userId);
            Assert.Single(left.Rows);
            Assert.Equal(near, Convert.ToInt32(left.Rows[0]["ID"]));
            Assert.Equal(1.5m, Convert.ToDecimal(dal.selMaxMaxRadius(userId).Rows[0]["MaxRadius"]));
        }
    }
}
