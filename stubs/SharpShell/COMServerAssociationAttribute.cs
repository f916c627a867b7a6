// Stand-in for SharpShell's COM server association: which shell items a handler is registered for.
using System;

namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        AllFiles,
        AllFilesAndFolders,
        Directory,
        DirectoryBackground,
        Drive
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociationAttribute : Attribute
    {
        public COMServerAssociationAttribute(AssociationType associationType)
        {
            AssociationType = associationType;
        }

        public AssociationType AssociationType { get; }
    }
}
