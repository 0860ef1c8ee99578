/*
 * Reads and writes the XSL settings of web parts on one page, named by the URL given at
 * construction. GetWebPartData opens a shared-scope limited web part manager on the current web
 * and picks out the business data and content by query web parts by their runtime type name. It
 * then gathers each one's ID, title, XSL, XSL link and parameter bindings into a fresh DataTable
 * through ShowBindings and AddDataRow. SetWebpartProperties opens a manager again, finds one web
 * part by ID, sets the three values and saves them.
 */
using System.Data;
using Microsoft.SharePoint;
using SPWP = Microsoft.SharePoint.WebPartPages;
using RenleDor.XsltHelper.Helpers;
using Microsoft.SharePoint.Portal.WebControls;
using SCWP = Microsoft.SharePoint.Publishing.WebControls;
using Microsoft.SharePoint.WebControls;

namespace RenleDor.XsltHelper.Helpers
{
    public class WebPartHelper
    {
        /// <summary>
        /// Recreated on each GetWebPartData call, so AddDataRow only works after that call has
        /// built the columns.
        /// </summary>
        private DataTable WebPartTable;
        /// <summary>
        /// Passed unchanged to GetLimitedWebPartManager.
        /// </summary>
        private string PageUrl = null;

        public WebPartHelper(string pageurl)
        {
            PageUrl = pageurl;
        }

        /// <summary>
        /// Get all webparts for target page and return as a table
        /// </summary>
        /// <returns></returns>
        public DataTable GetWebPartData()
        {
            WebPartTable = new DataTable();

            BuildTableColumns();
            // Shared scope works on the settings every user sees, not one user's personalization.
            using (SPWP.SPLimitedWebPartManager webPartManager = SPContext.Current.Web.GetLimitedWebPartManager(PageUrl, System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared))
            {
                foreach (var wp in webPartManager.WebParts)
                {
                    // Web parts of any type not listed below are skipped and get no row.
                    switch (wp.GetType().ToString())
                    {
                        case Constants.BusinessDataListWebPart:
                        case Constants.BusinessDataDetailsWebPart:
                        case Constants.BusinessDataAssociationWebPart:
                            // The 'as' cast picks the matching ShowBindings overload at compile
                            // time.
                            ShowBindings(wp as BusinessDataWebPart);
                            break;
                        case Constants.ContentByQueryWebPart:
                            ShowBindings(wp as SCWP.ContentByQueryWebPart);
                            break;


                    }

                }

                webPartManager.Dispose();
            }

            return WebPartTable;
        }

        /// <summary>
        /// Set the xsl, xsl link and parameter bindings of a webpart on target page and save it
        /// </summary>
        public void SetWebpartProperties(string webPartId, string xsl, string xslLink, string parameterBindings)
        {
            using (SPWP.SPLimitedWebPartManager webPartManager = SPContext.Current.Web.GetLimitedWebPartManager(PageUrl, System.Web.UI.WebControls.WebParts.PersonalizationScope.Shared))
            {
                // A web part that is not a DataFormWebPart also yields null through the 'as' cast
                // and ends in the exception below.
                var wp = webPartManager.WebParts[webPartId] as SPWP.DataFormWebPart;
                if (wp == null)
                    throw new System.ApplicationException(string.Format("Webpart {0} not found on page {1}", webPartId, PageUrl));

                wp.Xsl = xsl;
                wp.XslLink = xslLink;
                wp.ParameterBindings = parameterBindings;
                // Persists the changed properties on the page; setting them alone does not store
                // them.
                webPartManager.SaveChanges(wp);
            }
        }

        private void ShowBindings(BusinessDataWebPart wp)
        {
            AddDataRow(
                wp.ID,
                wp.Title,
                wp.Xsl,
                wp.XslLink,
                wp.ParameterBindings
            );
        }

        private void ShowBindings(SCWP.ContentByQueryWebPart wp)
        {
            AddDataRow(
                wp.ID,
                wp.Title,
                wp.Xsl,
                wp.XslLink,
                wp.ParameterBindings
            );
        }

        /// <summary>
        /// Writes each value into the column named in Constants, in the same order
        /// BuildTableColumns adds them.
        /// </summary>
        private void AddDataRow(string id, string title, string xsl, string xsllink, string bindings)
        {
            DataRow dr = WebPartTable.NewRow();
            dr[Constants.WpId] = id;
            dr[Constants.Title] = title;
            dr[Constants.XSL] = xsl;
            dr[Constants.XSLLink] = xsllink;
            dr[Constants.Params] = bindings;

            WebPartTable.Rows.Add(dr);
        }


        /// <summary>
        /// Columns are added without a type, so each is a string column.
        /// </summary>
        private void BuildTableColumns()
        {
            WebPartTable.Columns.Add(Constants.WpId);
            WebPartTable.Columns.Add(Constants.Title);
            WebPartTable.Columns.Add(Constants.XSL);
            WebPartTable.Columns.Add(Constants.XSLLink);
            WebPartTable.Columns.Add(Constants.Params);
        }


    }

}
