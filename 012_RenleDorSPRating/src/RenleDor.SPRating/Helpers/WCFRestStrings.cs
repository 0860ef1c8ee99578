using System;

namespace RenleDor.Helpers
{
    /// <summary>
    /// Cette classe gère l'échappement des chaînes de caractère
    /// des appels aux fonctions WCF par des requêtes REST.
    /// </summary>
    public class WCFRestStrings
    {
        #region Command area
        /// <summary>
        /// Supprimer les caractères interdits dans les appels REST
        /// des paramètre du service.
        /// </summary>
        /// <param name="str">Chaîne que l'on veut échapper.</param>
        /// <returns>Chaîne échappée.</returns>
        public static string EscapeWCFInputParam(string str)
        {
            // A null str throws NullReferenceException. Each character becomes a bracket token
            // that UnEscapeWCFInputParam turns back. For example, "a/b?c" becomes "a[|]b[$c".
            return str.
                Replace("@", "]^]").
                Replace(@"\", "[[[]]]").
                Replace("/", "[|]").
                Replace("&", "[[]]").
                Replace(":", "[^").
                Replace("?", "[$").
                Replace("#", "[([").
                Replace("<", "[)[").
                Replace(">", "[)]");
        }

        /// <summary>
        /// Rétablir les caractères interdits dans les appels REST
        /// des paramètre du service.
        /// </summary>
        /// <param name="str">Chaîne que l'on veut échapper.</param>
        /// <returns>Chaîne échappée.</returns>
        public static string UnEscapeWCFInputParam(string str)
        {
            // The order matters. "[[[]]]" must be replaced before "[[]]" because it contains it;
            // in the other order, "[[[]]]" would become "[&]".
            return str.
                Replace("]^]", "@").
                Replace("[[[]]]", @"\").
                Replace("[|]", "/").
                Replace("[[]]", "&").
                Replace("[^", ":").
                Replace("[$", "?").
                Replace("[([", "#").
                Replace("[)[", "<").
                Replace("[)]", ">");
        }
        #endregion
    }
}
