/*
 * Builds SharePoint CAML queries that page through a list by item ID, five rows at a time.
 * GetNextItems returns items with an ID above the given value in ascending order, GetPreviousItems
 * returns items with an ID below it in descending order, and GetAllItems returns the first five by
 * ID with no filter. All three use RecursiveAll scope, so items inside folders are included, and
 * all request the same seven view fields. To move forward, a caller passes the highest ID it
 * holds; to move back, the lowest.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.SharePoint.Client;

namespace PictureGallery
{
    public class CamlHelper
    {
        /// <summary>
        /// Example: CurrentIdMax 10 on a list with contiguous IDs returns 11 through 15, lowest
        /// first. The int is concatenated straight into the XML.
        /// </summary>
        public static CamlQuery GetNextItems(int CurrentIdMax)
        {
            string viewXml;
                     viewXml =
                          "<View Scope=\"RecursiveAll\">" +

                          "<Query>" +

                            "<OrderBy><FieldRef Name=\"ID\" Ascending=\"True\"/></OrderBy>" +                          
                            "<Where>" +
                              "<Gt>" +
                                "<FieldRef Name=\"ID\"/>" +
                                "<Value Type=\"Counter\">" + CurrentIdMax + "</Value>" +
                              "</Gt>" +
                            "</Where>" +
                        "</Query>" +

                          "<ViewFields>"+
                            "<FieldRef Name=\"Title\" />"+
                            "<FieldRef Name=\"EncodedAbsUrl\"/>"+
                            "<FieldRef Name=\"File_x0020_Size\" />"+
                            "<FieldRef Name=\"Author\" />"+
                            "<FieldRef Name=\"Id\" />"+
                            "<FieldRef Name=\"Created\" />"+             
                            "<FieldRef Name=\"FileLeafRef\" />"+
                          "</ViewFields>" +

                          "<RowLimit>5</RowLimit>" +

                        "</View>";
            
           // Only ViewXml is set, so paging rests on the ID filter rather than a collection
           // position.
           return new CamlQuery
            {
                ViewXml = viewXml

            };
        }

        /// <summary>
        /// Sorting descending makes RowLimit keep the five IDs nearest below CurrentIdMin rather
        /// than the five lowest in the list. Example: CurrentIdMin 20 returns 19 down to 15,
        /// highest first.
        /// </summary>
        public static CamlQuery GetPreviousItems(int CurrentIdMin)
        {
            string viewXml;
            viewXml =
                 "<View Scope=\"RecursiveAll\">" +

                 "<Query>" +

                   "<OrderBy><FieldRef Name=\"ID\" Ascending=\"False\"/></OrderBy>" +
                   "<Where>" +
                     "<Lt>" +
                       "<FieldRef Name=\"ID\"/>" +
                       "<Value Type=\"Counter\">" + CurrentIdMin + "</Value>" +
                     "</Lt>" +
                   "</Where>" +
               "</Query>" +

                 "<ViewFields>" +
                   "<FieldRef Name=\"Title\" />" +
                   "<FieldRef Name=\"EncodedAbsUrl\"/>" +
                   "<FieldRef Name=\"File_x0020_Size\" />" +
                   "<FieldRef Name=\"Author\" />" +
                   "<FieldRef Name=\"Id\" />" +
                   "<FieldRef Name=\"Created\" />" +
                   "<FieldRef Name=\"FileLeafRef\" />" +
                 "</ViewFields>" +

                 "<RowLimit>5</RowLimit>" +

               "</View>";



            return new CamlQuery
            {
                ViewXml = viewXml
                
            };
        }

        /// <summary>
        /// With no Where clause, this gives the same rows as GetNextItems(0), since SharePoint item
        /// IDs start at 1.
        /// </summary>
        public static CamlQuery GetAllItems()
        {
            string viewXml;
            viewXml =
                 "<View Scope=\"RecursiveAll\">" +

                 "<Query>" +

                   "<OrderBy><FieldRef Name=\"ID\" Ascending=\"True\"/></OrderBy>" +   
               "</Query>" +

                 "<ViewFields>" +
                   "<FieldRef Name=\"Title\" />" +
                   "<FieldRef Name=\"EncodedAbsUrl\"/>" +
                   "<FieldRef Name=\"File_x0020_Size\" />" +
                   "<FieldRef Name=\"Author\" />" +
                   "<FieldRef Name=\"Id\" />" +
                   "<FieldRef Name=\"Created\" />" +
                   "<FieldRef Name=\"FileLeafRef\" />" +
                 "</ViewFields>" +

                 "<RowLimit>5</RowLimit>" +

               "</View>";



            return new CamlQuery
            {
                ViewXml = viewXml

            };
        }

    }
}
