/*
 * SignalR hub that takes a comment as an XML string and renders it to HTML through XSLTransformer
 * with Comments.xslt. It then broadcasts that HTML to every connected client along with a status
 * code, the hub id and the comment's id. The status is chosen by the caller's status flag, and
 * failures inside the try block are reported to all clients instead of being thrown.
 */
using Microsoft.AspNet.SignalR;
using MISARA.WebUI.Common;
using System;
using System.Linq;
using System.Data.Sql;
using System.Xml;
using Entities;
using System.Xml.Xsl;


namespace SignalR
{
    public class CommentHub : Hub
    {
        public void Send(string name, string message, int status, Guid hubId, string thisCommentId, String contentId, String currentUserID)
        {

            XmlDocument xmlCommentOriginal = new XmlDocument();
            // Clearing the resolver stops client-supplied XML from pulling in external DTDs or
            // entities.
            xmlCommentOriginal.XmlResolver = null;
            // Parsing happens before the try, so malformed XML or a missing comment/message node
            // throws to the caller and nothing is broadcast.
            xmlCommentOriginal.LoadXml(message);
            String thisId = xmlCommentOriginal.SelectSingleNode("comment").Attributes["id"].Value;
            String completeMessage = xmlCommentOriginal.SelectSingleNode("comment/message").InnerText;
            XSLTransformer xSLTransformer = new XSLTransformer();
            XsltArgumentList xslArgs = new XsltArgumentList();
            try
            {
                // An empty message broadcasts nothing, while whitespace-only text still passes
                // this check.
                if (completeMessage != string.Empty && completeMessage != null)
                {
                    var comment = new Comment() { Body = completeMessage, ContentId = Guid.NewGuid(), CreationDate = DateTime.Now, UserId = Guid.NewGuid(), Id = Guid.NewGuid() };
                    if (status == 0) //other user
                    {

                        // ResultSet 0 selects the other-user rendering; hubId and thisId are
                        // echoed back so clients can match the reply.
                        xslArgs.AddParam("ResultSet", "", 0);
                        //status 0 => para usuario nuevo => ok
                        Clients.All.broadcastMessage(name, xSLTransformer.TransformToHtml(xmlCommentOriginal, "Comments.xslt", xslArgs), 0, hubId, thisId);
                    }
                    else //CURRENT USER 
                    {
                        // ResultSet 1 plus the server's current time marks the sender's own copy,
                        // whose utf-16 declaration is then stripped.
                        xslArgs.AddParam("ResultSet", "", 1);
                        xslArgs.AddParam("CommentingDate", "", System.DateTime.Now);
                        //status 1 => para actual user ok
                        Clients.All.broadcastMessage(name, xSLTransformer.TransformToHtml(xmlCommentOriginal, "Comments.xslt", xslArgs).Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>", ""), 1, hubId, thisId);
                    }




                }

            }
            catch (Exception ex)
            {
                // AddParam throws if a name is already present, so parameters added before the
                // failure must be removed first.
                xslArgs.Clear();
                xslArgs.AddParam("ResultSet", "", 0);

                // Matching is by simple type name, so any exception class called SqlException gets
                // status -2 whatever its namespace.
                switch (ex.GetType().Name)
                {
                    case "SqlException":
                        Clients.All.broadcastMessage(name, xSLTransformer.TransformToHtml(xmlCommentOriginal, "Comments.xslt", xslArgs), -2, hubId, thisId);
                        break;

                    default:
                        Clients.All.broadcastMessage(name, xSLTransformer.TransformToHtml(xmlCommentOriginal, "Comments.xslt", xslArgs), 0, hubId, thisId);
                        break;
                }
            }

        }



    }
}
