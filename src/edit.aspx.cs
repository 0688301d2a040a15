/*
 * Lets a user add a new FAQ entry or edit an existing one, chosen by the "mode" query value. On
 * first load, the category list is filled from dictionary entries under code "01". In edit mode,
 * the stored record is loaded into the form, and its answer is turned from paragraph tags back
 * into plain lines. On save, each answer line is wrapped in a paragraph tag and the whole is
 * HTML-encoded. It is then passed to Add or Update, and the browser is sent to list.aspx. An
 * exception while saving shows a failure label instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Text;
using System.Text.RegularExpressions;

using IxmeVia.Web;
using QuasaLia.TELLALOR.Common;
using QuasaLia.SyroTra.Common;
public partial class FAQ_Add : System.Web.UI.Page
{
    QuasaLia.TELLALOR.Common.Dict dictDal = new Dict();
    QuasaLia.TELLALOR.Common.FAQ faqDal = new QuasaLia.TELLALOR.Common.FAQ();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the user's edits and selection across postbacks.
        if (!IsPostBack)
        {
            BindControls();
        }
    }

    #region Page Param
    private string Mode
    {
        get
        {
            string mode = QueryHelper.QueryString("mode");
            // A missing value or any value other than "upt" means add mode.
            if (string.IsNullOrEmpty(mode) || mode != "upt")
            {
                return "add";
            }
            return mode;
        }
    }

    private int FAQID
    {
        get
        {
            // An id of 0 ends the request with a 404 error; this property is read only in edit
            // mode.
            int id = QueryHelper.QueryInt32("id");
            if (id == 0)
            {
                throw new HttpException(404, "record not found");
            }
            return id;
        }
    }
    #endregion

    #region View
    private void BindControls()
    {
        var ddlData = dictDal.GetDictByParentCode("01");
        ddlCategory.DataSource = ddlData;
        ddlCategory.DataTextField = "DictName";
        ddlCategory.DataValueField = "DictCode";

        ddlCategory.DataBind();

        if (Mode == "upt")
        {
            var faqDto = faqDal.GetModel(FAQID);
            if (faqDto == null)
            {
                throw new HttpException(404, "record not found");
            }
            ddlCategory.SelectedValue = faqDto.FAQCategory;
            txtTitle.Text = faqDto.FAQTitle;
            txtOrderNumber.Text = faqDto.OrderNumber.ToString();
            // Reverses the save format: a stored "<p>a</p><p>b</p>" decodes, drops its opening
            // tags and final closing tag, and becomes "a\r\nb".
            var answer = Server.HtmlDecode(faqDto.FAQAnswer); //Decode answer
            answer = answer.Replace("<p>", "");
            if (answer.EndsWith("</p>"))
            {
                answer = answer.Substring(0, answer.Length - "</p>".Length);
            }
            answer = answer.Replace("</p>", "\r\n");
            txtAnswer.Text = answer;
            txtOrderNumber.Text = faqDto.OrderNumber.ToString();
        }

    }
    #endregion

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string category = ddlCategory.SelectedValue;
        string title = txtTitle.Text.Trim();
        string answer = txtAnswer.Text.Trim();

        string orderNumber = txtOrderNumber.Text;
        int number = 0;
        // A non-integer value shows a browser alert and stops the save before anything is stored.
        if (!Int32.TryParse(orderNumber, out number))
        {
            this.ClientScript.RegisterClientScriptBlock(this.GetType(), "OrderNumberError", "<script type='text/javascript'>alert('排序号必须为正整数')</script>");
            return;
        }
        if (!string.IsNullOrEmpty(answer))
        {
            // Example: "a\r\nb" becomes "<p>a</p><p>b</p>", which is HTML-encoded below.
            string[] lines = Regex.Split(answer, @"\r\n");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < lines.Length; i++)
            {
                sb.AppendFormat("<p>{0}</p>", lines[i]);
            }
            answer = sb.ToString();
        }  
        QuasaLia.SyroTra.Common.FAQ faq = new QuasaLia.SyroTra.Common.FAQ
        {
            FAQTitle = title,
            FAQAnswer = Server.HtmlEncode(answer),//Encode answer
            OrderNumber = number,
            FAQCategory = category
        };

        try
        {
            if (Mode == "add")
            {
                faqDal.Add(faq);
            }
            else
            {
                // If the id is 0, FAQID throws here, and the catch below turns that into the
                // failure message.
                faq.FAQID = FAQID;
                faqDal.Update(faq);
            }
            ClearForm();
            Response.Redirect("list.aspx");
        }
        catch
        {
            lblMsg.Text = "保存失败";
        }
    }

    /// <summary>
    /// Only category, title and answer are reset; the order number keeps its value.
    /// </summary>
    private void ClearForm()
    {
        ddlCategory.SelectedIndex = 0;
        txtTitle.Text = "";
        txtAnswer.Text = "";
    }
}
