// Stand-in for SharePoint's content deployment enumerations: the member names the settings files use.
namespace Microsoft.SharePoint.Deployment
{
    public enum SPIncludeSecurity { None, WssOnly, All }

    public enum SPUpdateVersions { Append, Overwrite, Ignore }

    public enum SPExportMethodType { ExportAll, ExportChanges }

    public enum SPDeploymentObjectType { Invalid, Site, Web, List, ListItem, Folder, File }

    public enum SPIncludeDescendants { None, Content, All }

    public enum SPIncludeVersions { LastMajor, CurrentVersion, LastMajorAndMinor, All }
}
