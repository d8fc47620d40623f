// Stand-in for SharePoint's SPWeb and SPWebCollection: a web is a folder, its child webs are its
// subfolders, and its lists are the first folders below it (see SPFarm).
using System;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A web at a URL whose folder exists.
    /// </summary>
    public class SPWeb : IDisposable
    {
        #region Private Instance Variables

        private string url;

        #endregion

        #region Constructor

        /// <summary>
        /// Opens the web at the URL; throws FileNotFoundException when its folder is missing.
        /// </summary>
        /// <param name="url">The web URL.</param>
        internal SPWeb(string url)
        {
            this.url = SPFarm.Require(url);
        }

        #endregion

        #region Public Properties
        public string Url { get { return this.url; } }
        public Guid ID { get { return SPFarm.IdOf(this.url); } }
        public SPWebCollection Webs { get { return new SPWebCollection(this.url); } }

        /// <summary>
        /// The web one folder up, or null for the web at the host itself.
        /// </summary>
        public SPWeb ParentWeb
        {
            get
            {
                if (new Uri(this.url).AbsolutePath == "/")
                    return null;

                return new SPWeb(this.url.Substring(0, this.url.LastIndexOf('/')));
            }
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Gets the file at the URL relative to this web, for example /Docs/a.txt.
        /// </summary>
        public SPFile GetFile(string url)
        {
            return new SPFile(this.GetList(url), this.url + url);
        }

        /// <summary>
        /// Gets the folder at the URL relative to this web.
        /// </summary>
        public SPFolder GetFolder(string url)
        {
            return new SPFolder(this.GetList(url), this.url + url);
        }

        /// <summary>
        /// Gets the list that holds the URL relative to this web: the first folder of its path.
        /// </summary>
        public SPList GetList(string url)
        {
            SPFarm.Require(this.url + url);
            string listName = url.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries)[0];
            return new SPList(this.url + "/" + listName);
        }

        /// <summary>
        /// Gets the list item at the URL relative to this web.
        /// </summary>
        public SPListItem GetListItem(string url)
        {
            return new SPListItem(this.GetList(url), this.url + url);
        }

        /// <summary>
        /// Nothing to release in the stand-in.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }

    /// <summary>
    /// The child webs of a web.
    /// </summary>
    public class SPWebCollection
    {
        #region Private Instance Variables

        private string parentUrl;

        #endregion

        #region Constructor
        internal SPWebCollection(string parentUrl)
        {
            this.parentUrl = parentUrl;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the child web of that name; a leading / is ignored.
        /// </summary>
        public SPWeb this[string name] { get { return new SPWeb(this.parentUrl + "/" + name.TrimStart('/')); } }
        #endregion
    }
}
