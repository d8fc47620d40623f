// Stand-in for SharePoint's SPExportObject: the object an export takes, by URL.
using System;

namespace Microsoft.SharePoint.Deployment
{
    /// <summary>
    /// One object to export, with its IDs as the caller sets them.
    /// </summary>
    public class SPExportObject
    {
        #region Public Properties
        private Guid id;
        public Guid Id { get { return this.id; } set { this.id = value; } }

        private Guid parentId;
        public Guid ParentId { get { return this.parentId; } set { this.parentId = value; } }

        private SPDeploymentObjectType type;
        public SPDeploymentObjectType Type { get { return this.type; } set { this.type = value; } }

        private string url;
        /// <summary>
        /// The absolute URL of the file or folder whose content is exported.
        /// </summary>
        public string Url { get { return this.url; } set { this.url = value; } }

        private SPIncludeDescendants includeDescendants;
        public SPIncludeDescendants IncludeDescendants { get { return this.includeDescendants; } set { this.includeDescendants = value; } }
        #endregion
    }
}
