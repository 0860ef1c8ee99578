/*
 * Keeps a static list of content type IDs that is filled on first use, and checks content types or
 * a list's content types against it. Both IsValidContentType overloads fill the list first. They
 * then accept a content type whose ID equals or descends from any listed ID. IsValidList instead
 * compares the parent ID of each list content type for equality. GetDocumentOnlyContentTypes
 * builds its own list on each call and never touches the shared one.
 */
using System.Collections.Generic;
using Microsoft.SharePoint;

namespace RenleDor.Helpers
{
    public static class ContentTypes
    {
        #region command area
        /// <summary>
        /// Shared by every caller in the process and empty until FillContentTypes runs; since it is
        /// public, any entry added elsewhere first makes FillContentTypes skip its own entries.
        /// </summary>
        public static List<SPContentTypeId> CtIds = new List<SPContentTypeId>();

        #endregion

        #region command area
        /// <summary>
        /// Returns a new list each time, so callers may change it without affecting CtIds; all six
        /// IDs also appear in CtIds, which holds more.
        /// </summary>
        public static List<SPContentTypeId> GetDocumentOnlyContentTypes()
        {
            return new List<SPContentTypeId>()
            {
                new SPContentTypeId("0x0101001B940DAB6AD6487085FD25BA3A462A9F"),
                new SPContentTypeId("0x01010200636BF5FDD7BF41AE90F7152CF7CC7854"),
                new SPContentTypeId("0x0100BC41BF680EF9457eBC4C556FB9BFD436"),
                new SPContentTypeId("0x01020089E0229BB78144bbAD0B3CECE9B17216"),
                new SPContentTypeId("0x010500C75398956C1B43528B50870D70C4503A"),
                new SPContentTypeId("0x010300C75398956C1B43528B50870D70C4503A")
                
            };
        }
        private static void FillContentTypes()
        {
            // A non-empty list means it was already filled, so later calls add nothing and the
            // entries are added once per process.
            if (CtIds.Count > 0)
                return;

            CtIds.Add(new SPContentTypeId("0x0101001B940DAB6AD6487085FD25BA3A462A9F"));
            CtIds.Add(new SPContentTypeId("0x0100BC41BF680EF9457eBC4C556FB9BFD436"));
            CtIds.Add(new SPContentTypeId("0x010300C75398956C1B43528B50870D70C4503A"));
            CtIds.Add(new SPContentTypeId("0x01020089E0229BB78144bbAD0B3CECE9B17216"));
            CtIds.Add(new SPContentTypeId("0x010500C75398956C1B43528B50870D70C4503A"));
            CtIds.Add(new SPContentTypeId("0x012002"));
            CtIds.Add(new SPContentTypeId("0x01010200636BF5FDD7BF41AE90F7152CF7CC7854"));
            CtIds.Add(new SPContentTypeId("0x01100014635AF0D29AA64AAD0CB3E6A6BB7E7A"));
            CtIds.Add(new SPContentTypeId("0x0107"));
            CtIds.Add(new SPContentTypeId("0x012002"));
        }
        /// <summary>
        /// IsParentOf is true for an equal ID or any ID derived from it, so a content type
        /// inheriting from a listed one passes; Ct must not be null because Ct.Id is read.
        /// </summary>
        public static bool IsValidContentType(SPContentType Ct)
        {
            ContentTypes.FillContentTypes();
            foreach (SPContentTypeId rId in ContentTypes.CtIds)
            {
                if (rId.IsParentOf(Ct.Id))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsValidContentType(SPContentType Ct, string CurrentCtId)
        {
            ContentTypes.FillContentTypes();
            if (Ct != null)
            {
                foreach (SPContentTypeId rId in ContentTypes.CtIds)
                {
                    if (rId.IsParentOf(Ct.Id))
                    {
                        return true;
                    }
                }
            }
            else
            {
                // Only reached when Ct is null, so CurrentCtId must then hold a parseable content
                // type ID string.
                SPContentTypeId CtId = new SPContentTypeId(CurrentCtId);
                foreach (SPContentTypeId rId in ContentTypes.CtIds)
                {
                    if (rId.IsParentOf(CtId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Stricter than IsValidContentType: a list passes only if one of its content types has a
        /// direct parent whose ID equals a listed ID, so a content type sitting deeper below a
        /// listed one does not count.
        /// </summary>
        public static bool IsValidList(SPContentTypeCollection Cts)
        {           
            ContentTypes.FillContentTypes();
            foreach (SPContentTypeId rId in ContentTypes.CtIds)
            {
                foreach (SPContentType Ct in Cts)
                {
                    if (Ct.Parent.Id == rId)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
