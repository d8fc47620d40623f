// Stand-in for SharePoint's SPList, SPFolder, SPFile and SPListItem: each knows its URL and the
// list that holds it, and each ID comes from its URL (see SPFarm).
using System;

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A list: the first folder below a web.
    /// </summary>
    public class SPList
    {
        #region Private Instance Variables

        private string url;

        #endregion

        #region Constructor
        internal SPList(string url)
        {
            this.url = url;
        }
        #endregion

        #region Public Properties
        public Guid ID { get { return SPFarm.IdOf(this.url); } }
        #endregion
    }

    /// <summary>
    /// A folder in a list.
    /// </summary>
    public class SPFolder
    {
        #region Private Instance Variables

        private SPList parentList;
        private string url;

        #endregion

        #region Constructor
        internal SPFolder(SPList parentList, string url)
        {
            this.parentList = parentList;
            this.url = url;
        }
        #endregion

        #region Public Properties
        public Guid UniqueId { get { return SPFarm.IdOf(this.url); } }
        public Guid ParentListId { get { return this.parentList.ID; } }
        #endregion
    }

    /// <summary>
    /// A file in a list.
    /// </summary>
    public class SPFile
    {
        #region Private Instance Variables

        private SPList parentList;
        private string url;

        #endregion

        #region Constructor
        internal SPFile(SPList parentList, string url)
        {
            this.parentList = parentList;
            this.url = url;
        }
        #endregion

        #region Public Properties
        public Guid UniqueId { get { return SPFarm.IdOf(this.url); } }
        public SPFolder ParentFolder { get { return new SPFolder(this.parentList, this.url.Substring(0, this.url.LastIndexOf('/'))); } }
        #endregion
    }

    /// <summary>
    /// An item in a list.
    /// </summary>
    public class SPListItem
    {
        #region Private Instance Variables

        private SPList parentList;
        private string url;

        #endregion

        #region Constructor
        internal SPListItem(SPList parentList, string url)
        {
            this.parentList = parentList;
            this.url = url;
        }
        #endregion

        #region Public Properties
        public Guid UniqueId { get { return SPFarm.IdOf(this.url); } }
        public SPList ParentList { get { return this.parentList; } }
        #endregion
    }
}
