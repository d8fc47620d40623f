// Stand-in for SharePoint's SPList, SPFolder, SPFile and SPListItem: each knows only the list that
// holds it, and a list's ID comes from its URL (see SPFarm).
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

        #endregion

        #region Constructor
        internal SPFolder(SPList parentList)
        {
            this.parentList = parentList;
        }
        #endregion

        #region Public Properties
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

        #endregion

        #region Constructor
        internal SPFile(SPList parentList)
        {
            this.parentList = parentList;
        }
        #endregion

        #region Public Properties
        public SPFolder ParentFolder { get { return new SPFolder(this.parentList); } }
        #endregion
    }

    /// <summary>
    /// An item in a list.
    /// </summary>
    public class SPListItem
    {
        #region Private Instance Variables

        private SPList parentList;

        #endregion

        #region Constructor
        internal SPListItem(SPList parentList)
        {
            this.parentList = parentList;
        }
        #endregion

        #region Public Properties
        public SPList ParentList { get { return this.parentList; } }
        #endregion
    }
}
