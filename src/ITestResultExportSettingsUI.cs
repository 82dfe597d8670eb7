using System;

namespace Agilent.B1500.Test.Operation
{
    /// <summary>
    /// Interface of the export-settings view: the folder, file-name and file-type parts in one,
    /// and whether the settings given so far are enough to export.
    /// </summary>
    public interface ITestResultExportSettingsUI : ITestResultFolderPathUI, ITestResultFileNameUI, ITestResultFileTypeUI
    {
        /// <summary>
        /// True when a folder is given and, with the XSLT type chosen, a stylesheet path too.
        /// </summary>
        bool IsComplete();
    }
}
