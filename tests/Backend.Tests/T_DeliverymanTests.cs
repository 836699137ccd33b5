/*
 * Tests the deliveryman data layer: orders assigned to deliverymen, acceptance counts, reviews,
 * audit state and removal. Each test creates an agency, one or more deliverymen and a shop.
 * NewAssignment then links them through T_Deliveryman_Orders rows, whose Employed and State values
 * decide which queries see them. Many DAL methods take a raw SQL condition that uses their own
 * table aliases (DO, DA, td), so the strings built here must use those aliases.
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
    public class T_DeliverymanTests
    {
        private static int NewUser(string name)
        {
            // Appends eight hex digits of a GUID so each user name is new.
            return TestRows.NewUser(name + Guid.NewGuid().ToString("N").Substring(0, 8));
        }

        /// <summary>
        /// An auditor of 0 means none and is stored as null, which the audit lists show as "无".
        /// </summary>
        private static int NewMan(int userId, int agencyId, int auditState, int auditor = 0)
        {
            return new T_Deliveryman().Add(new LANVATO.Model.T_Deliveryman
            {
                UserId = userId, AgencyId = agencyId, DeliverymanName = "派送员", AuditState = auditState,
                Auditor = auditor == 0 ? null : auditor, Radius = 2.5m, State = 0
            });
        }

        /// <summary>
        /// The count and list queries filter on employed and state. The fixed OrderTime lets the
        /// formatted date XDSJ be checked exactly.
        /// </summary>
        private static int NewAssignment(int man, int shop, int orderId, int employed, int state)
        {
            return new T_Deliveryman_Orders().Add(new LANVATO.Model.T_Deliveryman_Orders
            {
                DeliverymanId = man, StoreId = shop, OrderId = orderId, LinkMan = "客户", Tel = "13800000000",
                OrderTime = new DateTime(2024, 5, 6, 7, 8, 9), Address = "人民路1号", Note = "快", Employed = employed, State = state
            });
        }

        [Fact]
        public void AssignedOrderShowsWithShopAndDeliveryAddressAndCountsOnceAccepted()
        {
            int agency = new T_Agencys().Add(new LANVATO.Model.T_Agencys { UserId = NewUser("ag"), AgencyName = "代理", State = 0 });
            int man = NewMan(NewUser("dm"), agency, 1);
            int shop = new T_Businesses().Add(new LANVATO.Model.T_Businesses
            {
                UserId = TestRows.NewId(), StoreName = "面馆", Address = "店铺路9号", Tel = "010-1", LinkMan = "老板", State = 0
            });
            string number = "NO" + Guid.NewGuid().ToString("N");
            int order = new T_Orders().Add(new LANVATO.Model.T_Orders { OrderId = number, BusinessId = shop, OrderTime = DateTime.Now, State = 0 });
            // The assignment starts unaccepted (Employed 0) and open (State 0).
            int assigned = NewAssignment(man, shop, order, 0, 0);
            var dal = new T_Deliveryman();

            DataTable open = dal.GetPSOrderList("DO.DeliverymanId=" + man).Tables[0];
            Assert.Single(open.Rows);
            // DPDZ is the shop address and SPDZ is the delivery address taken from the assignment.
            Assert.Equal("店铺路9号", open.Rows[0]["DPDZ"]);
            Assert.Equal("人民路1号", open.Rows[0]["SPDZ"]);

            DataRow detail = dal.GetPSOrderMX("DO.ID=" + assigned).Tables[0].Rows[0];
            Assert.Equal(number, detail["ddbh"]);
            Assert.Equal("店铺路9号", detail["DPDZ"]);
            Assert.Equal("人民路1号", detail["PSDZ"]);
            Assert.Equal("老板", detail["DPLXR"]);
            // XDSJ is the order time written as yyyy-MM-dd.
            Assert.Equal("2024-05-06", detail["XDSJ"]);

            // ZJDS counts only accepted assignments: it is 0 before UpdateJDZT with code 1 and 1
            // after it.
            Assert.Equal(0, Convert.ToInt32(dal.GetSumJDS("DO.DeliverymanId=" + man).Tables[0].Rows[0]["ZJDS"]));
            Assert.True(dal.UpdateJDZT(assigned, 1, null));
            Assert.Equal(1, Convert.ToInt32(dal.GetSumJDS("DO.DeliverymanId=" + man).Tables[0].Rows[0]["ZJDS"]));

            int total;
            // Page size 10, page 1. The total receives the number of deliverymen in the agency,
            // and SL repeats the accepted count for each one.
            DataTable page = dal.GetSHY("ID desc", " and AgencyId=" + agency, 10, 1, out total);
            Assert.Equal(1, total);
            Assert.Equal(man, Convert.ToInt32(page.Rows[0]["ID"]));
            Assert.Equal(1, Convert.ToInt32(page.Rows[0]["SL"]));
        }

        [Fact]
        public void OnlyAcceptedOpenOrdersCountAndOnlyOpenOrdersList()
        {
            int agency = new T_Agencys().Add(new LANVATO.Model.T_Agencys { UserId = NewUser("ag"), AgencyName = "代理", State = 0 });
            int man = NewMan(NewUser("dm"), agency, 1);
            int shop = new T_Businesses().Add(new LANVATO.Model.T_Businesses { UserId = TestRows.NewId(), StoreName = "店", State = 0 });
            // Three assignments are made: one accepted and open, one accepted but closed (State
            // 1), and one unaccepted that is then refused.
            NewAssignment(man, shop, 0, 1, 0);
            NewAssignment(man, shop, 0, 1, 1);
            int refused = NewAssignment(man, shop, 0, 0, 0);
            var dal = new T_Deliveryman();

            // Code 2 refuses the assignment and stores the given reason on it.
            Assert.True(dal.UpdateJDZT(refused, 2, "太远"));
            Assert.Equal("太远", new T_Deliveryman_Orders().GetModel(refused).Reason);
            // Only the accepted open assignment counts, so ZJDS is 1. The list shows the two open
            // ones, whether accepted or refused.
            Assert.Equal(1, Convert.ToInt32(dal.GetSumJDS("DO.DeliverymanId=" + man).Tables[0].Rows[0]["ZJDS"]));
            Assert.Equal(2, dal.GetPSOrderList("DO.DeliverymanId=" + man).Tables[0].Rows.Count);
            int total;
            Assert.Equal(1, Convert.ToInt32(dal.GetSHY("ID", " and ID=" + man, 10, 1, out total).Rows[0]["SL"]));

            // Inserts one visible review (State 0) and one hidden review (State 1) from the shop.
            // GetPJList returns only the visible one, with its text as PJNR and the shop's name.
            foreach (int state in new[] { 0, 1 })
                DbHelperSQL.ExecuteSql("insert into T_Deliveryman_Appraises(DeliverymanId,Appraiser,Note,AppraiseTime,State) values(@d,@b,@n,getdate(),@s)",
                    new SqlParameter("@d", man), new SqlParameter("@b", shop), new SqlParameter("@n", "评" + state), new SqlParameter("@s", state));
            DataTable reviews = dal.GetPJList(5, "DA.DeliverymanId=" + man).Tables[0];
            Assert.Single(reviews.Rows);
            Assert.Equal("评0", reviews.Rows[0]["PJNR"]);
            Assert.Equal("店", reviews.Rows[0]["StoreName"]);
        }

        [Fact]
        public void RemovalTouchesOnlyUnauditedAndHidesFromTheStateLookups()
        {
            int user = NewUser("dm");
            int agency = new T_Agencys().Add(new LANVATO.Model.T_Agencys { UserId = NewUser("ag"), AgencyName = "代理", State = 0 });
            // All three deliverymen share one user. One is audited and two are pending.
            int audited = NewMan(user, agency, 1);
            int pending = NewMan(user, agency, 0);
            int other = NewMan(user, agency, 0);
            var dal = new T_Deliveryman();

            // UpdateList takes comma-separated IDs but sets State to 1 only on the unaudited one.
            // The audited one keeps 0.
            Assert.True(dal.UpdateList(audited + "," + pending));
            Assert.Equal(0, dal.GetModel(audited).State);
            Assert.Equal(1, dal.GetModel(pending).State);
            // UpdateXX returns the user's records with State 1, which here is only the pending
            // one.
            DataTable removed = dal.UpdateXX(user);
            Assert.Single(removed.Rows);
            Assert.Equal(pending, Convert.ToInt32(removed.Rows[0]["ID"]));
            // After removal, pending drops out of UpdateSHY and ExistsGetSubClassesID, while
            // audited still appears.
            Assert.Empty(dal.UpdateSHY(pending).Rows);
            Assert.Empty(dal.ExistsGetSubClassesID(pending).Rows);
            Assert.Single(dal.UpdateSHY(audited).Rows);
            // selectByTD returns two of the user's three records, and GetSHY totals two for the
            // agency.
            Assert.Equal(2, dal.selectByTD(user).Tables[0].Rows.Count);
            int total;
            dal.GetSHY("ID", " and AgencyId=" + agency, 10, 1, out total);
            Assert.Equal(2, total);

            // DeleteList deletes only unaudited IDs. The audited one survives, so a list holding
            // only it deletes nothing and returns false.
            Assert.True(dal.DeleteList(audited + "," + other));
            Assert.True(dal.Exists(audited));
            Assert.False(dal.Exists(other));
            Assert.False(dal.DeleteList(audited.ToString()));
        }

        [Fact]
        public void AuditListsPageAndNameTheAuditor()
        {
            // The admin user owns the agency and audits the first deliveryman. The agency name
            // gets a GUID so it is unique.
            int admin = NewUser("admin");
            int agency = new T_Agencys().Add(new LANVATO.Model.T_Agencys { UserId = admin, AgencyName = "代理" + Guid.NewGuid(), State = 0 });
            int first = NewMan(NewUser("dm"), agency, 1, admin);
            int second = NewMan(NewUser("dm"), agency, 0);
            var dal = new T_Deliveryman();
            string adminName = Convert.ToString(DbHelperSQL.GetSingle("select UserName from T_Users where ID=" + admin));

            int total;
            // Page size 1, page 2, in ascending td.ID order, holds the second deliveryman, while
            // the total counts both.
            DataTable page = dal.GetbyAudit("td.ID", " and td.AgencyId=" + agency, 1, 2, out total);
            Assert.Equal(2, total);
            Assert.Single(page.Rows);
            Assert.Equal(second, Convert.ToInt32(page.Rows[0]["ID"]));

            DataTable all = dal.GetAllAudit("td.ID", " and td.AgencyId=" + agency, 10, 1, out total);
            // name is the auditor's user name, or "无" when Auditor is null.
            Assert.Equal(adminName, all.Rows[0]["name"]);
            Assert.Equal("无", all.Rows[1]["name"]);

            // Descending order puts the first deliveryman in row 1.
            DataTable paging = dal.GetPaging("td.ID desc", " and td.AgencyId=" + agency, 10, 1, out total);
            Assert.Equal(first, Convert.ToInt32(paging.Rows[1]["ID"]));
            Assert.Equal(adminName, paging.Rows[1]["name"]);

            DataTable one = dal.GetbyAudit1(" and td.ID=" + first);
            Assert.Equal(adminName, one.Rows[0]["name"]);
        }
    }
}
