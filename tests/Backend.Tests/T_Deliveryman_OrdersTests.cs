/*
 * Tests the deliveryman-order data layer: handing a pushed order to another deliveryman, finding
 * assignments by order, paging them by customer, and counting unaccepted ones. NewOrder sets the
 * order's DeliveryStatus, and Push adds an unaccepted assignment with a chosen State. These two
 * values decide which of the Update, Exists and lookup methods find an order.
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
    public class T_Deliveryman_OrdersTests
    {
        /// <summary>
        /// Returns the deliveryman ID and gives back the user ID through userId, since getOldCount
        /// is queried by user ID.
        /// </summary>
        private static int NewDeliveryman(string name, out int userId)
        {
            userId = TestRows.NewUser(name);
            return new T_Deliveryman().Add(new LANVATO.Model.T_Deliveryman { UserId = userId, DeliverymanName = name });
        }

        private static int NewOrder(int customerId, string number, int deliveryStatus)
        {
            return new T_Orders().Add(new LANVATO.Model.T_Orders
            {
                OrderId = number, CustomerId = customerId, Address = "地址" + number, Tel = "139", DeliveryStatus = deliveryStatus, OrderTime = DateTime.Now, State = 0
            });
        }

        /// <summary>
        /// The OrderTime three days back lets the test see that Update resets it to today.
        /// </summary>
        private static int Push(int deliverymanId, int orderId, int state)
        {
            return new T_Deliveryman_Orders().Add(new LANVATO.Model.T_Deliveryman_Orders
            {
                DeliverymanId = deliverymanId, OrderId = orderId, Employed = 0, State = state, ShowState = 0, OrderTime = DateTime.Now.AddDays(-3)
            });
        }

        [Fact]
        public void AssignedOrderIsFoundPagedAndCountedUntilAccepted()
        {
            string g = Guid.NewGuid().ToString("N");
            int first, userId;
            NewDeliveryman("甲" + g, out first);
            int dm = NewDeliveryman("乙" + g, out userId);
            int customer = new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = TestRows.NewUser("c" + g), CustomerName = "顾客" + g, State = 0 });
            int order = NewOrder(customer, "A" + g, 1);
            int other = NewOrder(customer, "B" + g, 1);
            int id = Push(first, order, 0);
            Push(first, other, 0);
            var dal = new T_Deliveryman_Orders();

            // Update(order, deliveryman, note) rewrites the open assignment of an order with
            // DeliveryStatus 1. It sets the new deliveryman and note and moves OrderTime to
            // today's date.
            Assert.True(dal.Update(order.ToString(), dm.ToString(), "尽快"));
            Assert.True(dal.ExistsorderID(order));
            LANVATO.Model.T_Deliveryman_Orders model = dal.GetModelByOrderId(order);
            Assert.Equal(id, model.ID);
            Assert.Equal(dm, model.DeliverymanId);
            Assert.Equal("尽快", model.Note);
            Assert.Equal(DateTime.Today, model.OrderTime);

            int total;
            // One row per page in tdo.ID order. The total is 2 for the customer's two assignments,
            // and page 1 holds the first one, with the order and customer fields joined in.
            DataTable page = dal.GetList("tdo.ID", " and tc.ID=" + customer, 1, 1, out total);
            Assert.Equal(2, total);
            DataRow row = page.Rows[0];
            Assert.Equal(1, page.Rows.Count);
            Assert.Equal(id, (int)row["ID"]);
            Assert.Equal("A" + g, row["OrderId"]);
            Assert.Equal("地址A" + g, row["Address"]);
            Assert.Equal("顾客" + g, row["CustomerName"]);

            // With dm's user ID, getOldCount counts its unaccepted open assignments: 1 until
            // Employed is set to 1 and saved.
            Assert.Equal(1, dal.getOldCount(userId));
            model.Employed = 1;
            Assert.True(dal.Update(model));
            Assert.Equal(0, dal.getOldCount(userId));
        }

        [Fact]
        public void ClosedAssignmentsAndUndeliveredOrdersAreNotOutForDelivery()
        {
            string g = Guid.NewGuid().ToString("N");
            int userId;
            int dm = NewDeliveryman("丙" + g, out userId);
            int customer = new T_Customer().Add(new LANVATO.Model.T_Customer { UserId = TestRows.NewUser("c" + g), State = 0 });
            int shipped = NewOrder(customer, "C" + g, 1);
            int waiting = NewOrder(customer, "D" + g, 0);
            var dal = new T_Deliveryman_Orders();

            // For an order with DeliveryStatus 0 and no assignment, Update returns false and
            // neither lookup finds anything.
            Assert.False(dal.Update(waiting.ToString(), dm.ToString(), "无"));
            Assert.False(dal.ExistsorderID(waiting));
            Assert.Null(dal.GetModelByOrderId(waiting));

            // A closed assignment (State 1) is still seen by ExistsorderID, but GetModelByOrderId
            // and getOldCount ignore it.
            Push(dm, shipped, 1);
            Assert.True(dal.ExistsorderID(shipped));
            Assert.Null(dal.GetModelByOrderId(shipped));
            Assert.Equal(0, dal.getOldCount(userId));

            // ExistsorderID2 is true for the shipped order with an assignment and false for the
            // waiting order that has none.
            Assert.True(dal.ExistsorderID2(shipped));
            Assert.False(dal.ExistsorderID2(waiting));
        }
    }
}
