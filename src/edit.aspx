<%@ Page Language="C#" AutoEventWireup="true" CodeFile="edit.aspx.cs" Inherits="FAQ_Add" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>FAQ</title></head>
<body>
<form id="form1" runat="server">
<p>分类：<asp:DropDownList ID="ddlCategory" runat="server" /></p>
<p>标题：<asp:TextBox ID="txtTitle" runat="server" /></p>
<p>答案：<asp:TextBox ID="txtAnswer" runat="server" TextMode="MultiLine" Rows="8" /></p>
<p>排序号：<asp:TextBox ID="txtOrderNumber" runat="server" /></p>
<asp:Button ID="btnSave" runat="server" Text="保存" OnClick="btnSave_Click" />
<asp:Label ID="lblMsg" runat="server" />
</form>
</body>
</html>
