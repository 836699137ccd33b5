/*
 * Each Add returns the new row's id, and later inserts use that id as AgencyId, BusinessId,
 * ParentId and PictureId, so the inserts must run in this order. Both listings then call paged
 * queries with a column name, a filter fragment that starts with " and ", the numbers 10 and 1,
 * and an out parameter that receives the total printed above each list.
 */
using System;
using System.Data;
using LANVATO.DAL;

namespace Example
{
    /// <summary>Registers an agency and a shop, adds a category, a picture and two goods, and prints the shop's goods page and the agency list.</summary>
    public static class Program
    {
        public static void Main()
        {
            int agency = new T_Agencys().Add(new LANVATO.Model.T_Agencys { AgencyName = "城东代理", LinkMan = "王五", Tel = "13800000000", ServiceTariffing = "5", Radius = 3m, AuditState = 0, State = 0 });
            int shop = new T_Businesses().Add(new LANVATO.Model.T_Businesses { AgencyId = agency, StoreName = "老街面馆", LinkMan = "李四", State = 0 });
            int category = new T_Business_Classes().Add(new LANVATO.Model.T_Business_Classes { ClassName = "面食", CreateTime = DateTime.Now, State = 0 });
            int picture = new T_Business_StandardDrawings().Add(new LANVATO.Model.T_Business_StandardDrawings { Picture = "/img/noodles.jpg", CreateTime = DateTime.Now, State = 0 });
            var goods = new T_Business_Goods();
            goods.Add(new LANVATO.Model.T_Business_Goods { BusinessId = shop, ParentId = category, PictureId = picture, GoodName = "牛肉面", Perice = 18m, Unit = "碗", IsGrounding = 0, IsSpecialPrice = 0, State = 0 });
            goods.Add(new LANVATO.Model.T_Business_Goods { BusinessId = shop, ParentId = category, PictureId = picture, GoodName = "炸酱面", Perice = 15.5m, Unit = "碗", IsGrounding = 0, IsSpecialPrice = 1, SpecialPrice = 12m, State = 0 });

            int total;
            // The filter joins goods to their category and picture through the aliases tg, tc and
            // tbs, and appends the shop id as text.
            DataTable page = goods.GetbyGoods("tg.ID", " and tg.ParentId=tc.ID and tg.PictureId=tbs.ID and tg.State=0 and tg.BusinessId=" + shop, 10, 1, out total);
            Console.WriteLine("Goods of shop " + shop + ": " + total);
            foreach (DataRow row in page.Rows)
                Console.WriteLine("  " + row["ID"] + " " + row["ClassName"] + " " + row["GoodName"] + " " + row["Perice"] + "/" + row["Unit"] + " special: " + row["ISTJ"] + " " + row["Grounding"]);

            // Only agencies with State 0, the value set when they were inserted, are counted.
            page = new T_Agencys().GetAllAge("ta.ID", " and ta.State=0", 10, 1, out total);
            Console.WriteLine("Agencies: " + total);
            foreach (DataRow row in page.Rows)
                Console.WriteLine("  " + row["ID"] + " " + row["AgencyName"] + " " + row["LinkMan"] + " " + row["Tel"] + " audit state " + row["AuditState"]);
        }
    }
}
