<%@ Page Language="C#" %>
<script runat="server">
protected override void Render(HtmlTextWriter objTextWriter)
{
    Ixlelin.UserPanel.UID02802AUI objUI = new Ixlelin.UserPanel.UID02802AUI();
    objUI.OnInit(Context);
    objUI.Process();
    objTextWriter.Write("<!DOCTYPE html><html><head><title>UID02802A</title>");
    objTextWriter.Write("<script>function ZZSubmit(cArgs, cStatus, cOpts) { var f = document.forms['ZZForm'];"
        + " f.elements['ZZEventArgs'].value = cArgs; f.elements['ZZEventStatus'].value = cStatus;"
        + " f.elements['ZZEventOpts'].value = cOpts; f.submit(); }</" + "script>");
    objTextWriter.Write("</head><body>");
    objUI.Render(objTextWriter);
    objTextWriter.Write("</body></html>");
}
</script>
