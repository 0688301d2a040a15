/*
 * Keeps a plain FAQ data class in one namespace and, in another, data-access classes that run SQL
 * against a SQLite file under the site's App_Data folder. Query opens a new connection for each
 * call, binds values positionally and loads every returned row into a DataTable. GetModel,
 * GetList, Add and Update all go through it, and Add and Update ignore the empty table it gives
 * back. Dict reaches Query through FAQ, since Query is an internal static member there.
 */
using System;
using System.Data;
using System.Web;
using Mono.Data.Sqlite;

namespace QuasaLia.SyroTra.Common
{
    public class FAQ
    {
        public int FAQID { get; set; }
        public string FAQTitle { get; set; }
        public string FAQAnswer { get; set; }
        public int OrderNumber { get; set; }
        public string FAQCategory { get; set; }
    }
}

namespace QuasaLia.TELLALOR.Common
{
    public class Dict
    {
        public DataTable GetDictByParentCode(string parentCode)
        {
            // The parentCode value binds to @p0.
            return FAQ.Query("SELECT DictCode, DictName FROM Dict WHERE ParentCode = @p0", parentCode);
        }
    }

    public class FAQ
    {
        // Runs sql on App_Data/faq.db with values bound to @p0, @p1, ... and returns the rows read.
        internal static DataTable Query(string sql, params object[] values)
        {
            using (var conn = new SqliteConnection("Data Source=" + HttpRuntime.AppDomainAppPath + "App_Data/faq.db"))
            using (var cmd = new SqliteCommand(sql, conn))
            {
                // The index names the parameter, so values must come in the order of their @pN
                // markers; in Update, FAQID is fifth and binds to @p4.
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                conn.Open();
                var table = new DataTable();
                // The reader is fully read here, before the using blocks dispose the command and
                // connection.
                table.Load(cmd.ExecuteReader());
                return table;
            }
        }

        public SyroTra.Common.FAQ GetModel(int id)
        {
            var table = Query("SELECT * FROM FAQ WHERE FAQID = @p0", id);
            if (table.Rows.Count == 0)
            {
                return null;
            }
            var row = table.Rows[0];
            // Convert.ToInt32 accepts SQLite's 64-bit integers, while the string casts throw if a
            // column holds NULL.
            return new SyroTra.Common.FAQ
            {
                FAQID = Convert.ToInt32(row["FAQID"]),
                FAQTitle = (string)row["FAQTitle"],
                FAQAnswer = (string)row["FAQAnswer"],
                OrderNumber = Convert.ToInt32(row["OrderNumber"]),
                FAQCategory = (string)row["FAQCategory"]
            };
        }

        public DataTable GetList()
        {
            // Only the id and title come back, sorted by OrderNumber.
            return Query("SELECT FAQID, FAQTitle FROM FAQ ORDER BY OrderNumber");
        }

        public void Add(SyroTra.Common.FAQ faq)
        {
            Query("INSERT INTO FAQ (FAQTitle, FAQAnswer, OrderNumber, FAQCategory) VALUES (@p0, @p1, @p2, @p3)",
                faq.FAQTitle, faq.FAQAnswer, faq.OrderNumber, faq.FAQCategory);
        }

        public void Update(SyroTra.Common.FAQ faq)
        {
            // When no row has this FAQID, nothing changes and no error is raised.
            Query("UPDATE FAQ SET FAQTitle = @p0, FAQAnswer = @p1, OrderNumber = @p2, FAQCategory = @p3 WHERE FAQID = @p4",
                faq.FAQTitle, faq.FAQAnswer, faq.OrderNumber, faq.FAQCategory, faq.FAQID);
        }
    }
}
