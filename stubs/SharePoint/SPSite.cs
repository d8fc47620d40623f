// Stand-in for SharePoint's SPSite: a site collection is a folder (see SPFarm).
using System;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A site collection at a URL whose folder exists.
    /// </summary>
    public class SPSite : IDisposable
    {
        #region Private Instance Variables

        private string url;

        #endregion

        #region Constructor

        /// <summary>
        /// Opens the site at the URL; throws FileNotFoundException when its folder is missing.
        /// </summary>
        /// <param name="url">The site URL.</param>
        public SPSite(string url)
        {
            this.url = SPFarm.Require(url);
        }

        #endregion

        #region Public Properties
        public Guid ID { get { return SPFarm.IdOf(this.url); } }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Opens the web at the site's URL.
        /// </summary>
        public SPWeb OpenWeb()
        {
            return new SPWeb(this.url);
        }

        /// <summary>
        /// Nothing to release in the stand-in.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
