/*
 * Renders an XmlDocument to a string by running an XSLT stylesheet file from the application's
 * XSLT folder. The two overloads share the same steps and differ only in whether stylesheet
 * parameters are passed. Each call loads and compiles the stylesheet again, serializes the
 * document to text and reparses it as an XPathDocument. Any failure is rethrown as a plain
 * Exception carrying the inner exception's message when there is one, otherwise the original
 * message.
 */
using System;
using System.Text;

using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Web;

namespace MISARA.WebUI.Common
{
    public class XSLTransformer
    {


        public string TransformToHtml(XmlDocument xmlDocument, string xslFileName)
        {
            try
            {
                XslCompiledTransform xslTransformation = new XslCompiledTransform();
                // Resolves the file against the web application's root, so "Comments.xslt" becomes
                // <root>/XSLT/Comments.xslt; a missing file makes Load throw.
                xslTransformation.Load(Path.Combine(HttpRuntime.AppDomainAppPath, "XSLT", xslFileName));

                StringBuilder resultString = new StringBuilder();
                // Round-trips through InnerXml text because the transform reads from an
                // XPathDocument rather than from the XmlDocument itself.
                StringReader stringReaderXml = new StringReader(xmlDocument.InnerXml);
                StringWriter stringWriterHTMLResult = new StringWriter(resultString);
                // A null argument list means every xsl:param keeps the default declared in the
                // stylesheet.
                xslTransformation.Transform(new XPathDocument(stringReaderXml), null, stringWriterHTMLResult);



                // Because the StringWriter reports UTF-16, XML-method output can start with a
                // utf-16 declaration that callers may need to strip.
                return resultString.ToString();

            }
            catch (Exception ex) { throw new Exception(ex.InnerException != null ? ex.InnerException.Message : ex.Message); }
        }

        /// <summary>
        /// Same pipeline as the overload above, but Argument supplies values for the stylesheet's
        /// xsl:param entries.
        /// </summary>
        public string TransformToHtml(XmlDocument xmlDocument, string xslFileName, XsltArgumentList Argument)
        {
            try
            {

                XslCompiledTransform xslTransformation = new XslCompiledTransform();
                xslTransformation.Load(Path.Combine(HttpRuntime.AppDomainAppPath, "XSLT", xslFileName));


                StringBuilder resultString = new StringBuilder();
                StringReader stringReaderXml = new StringReader(xmlDocument.InnerXml);
                StringWriter stringWriterHTMLResult = new StringWriter(resultString);
                xslTransformation.Transform(new XPathDocument(stringReaderXml), Argument, stringWriterHTMLResult);


                return resultString.ToString();

            }
            catch (Exception ex) { throw new Exception(ex.InnerException != null ? ex.InnerException.Message : ex.Message); }

        }
    }
}
