/*
 * Binds FAQ ids and titles, ordered by OrderNumber, to rptFAQ on every load.
 */
using System;
using System.Web.UI;

public partial class FAQ_List : System.Web.UI.Page
{
    QuasaLia.TELLALOR.Common.FAQ faqDal = new QuasaLia.TELLALOR.Common.FAQ();

    protected void Page_Load(object sender, EventArgs e)
    {
        rptFAQ.DataSource = faqDal.GetList();
        rptFAQ.DataBind();
    }
}
