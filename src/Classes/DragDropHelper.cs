using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrateTro.WinRoboCopy.Files;

namespace BrateTro.WinRoboCopy.Classes
{
    public static class DragDropHelper
    {
        /// <summary>
        /// Path based Drag Enter
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        public static void PathDragEnter(DragEventArgs e)
        {
            switch (e.GetDragDataType())
            {
                case DragDataType.Path:
                case DragDataType.File:
                case DragDataType.FilesAndPaths:
                    e.Effect = DragDropEffects.Link;
                    break;
            }
        }

        /// <summary>
        /// Path Only Drag Enter
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        public static void PathOnlyDragEnter(DragEventArgs e)
        {
            switch (e.GetDragDataType())
            {
                case DragDataType.Path:
                case DragDataType.FilesAndPaths:
                    e.Effect = DragDropEffects.Link;
                    break;
            }
        }

        /// <summary>
        /// File Drag Enter
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        public static void FileDragEnter(DragEventArgs e)
        {
            switch (e.GetDragDataType())
            {
                case DragDataType.File:
                case DragDataType.FilesAndPaths:
                    e.Effect = DragDropEffects.Link;
                    break;

            }
        }

        /// <summary>
        /// Drops Path data into FromTextBox and Files into filesTb
        /// </summary>
        /// <param name="form">Parent Form</param>
        /// <param name="e">DragEventArgs</param>
        /// <param name="pathTb"></param>
        /// <param name="filesTb"></param>
        public static void PathDragDrop(Form form, DragEventArgs e, Control pathTb, TextBox filesTb)
        {
            try
            {
                var col = new PathFileCollection(e);
                if (col.HasPaths)
                {
                    pathTb.Text = col.Paths[0].FullPath;
                }
                else if (col.HasFiles)
                {
                    pathTb.Text = col.Files[0].FullPath;
                }
                if (col.HasFiles && (filesTb != null))
                {
                    foreach (var file in col.Files)
                    {
                        AddFileToFileTb(filesTb, file.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(form, ex.GetBaseException().Message, ex.GetBaseException().GetType().ToString());
            }
        }

        /// <summary>
        /// Evaluates type of drag event at hand
        /// </summary>
        /// <param name="e">DragEventArgs</param>
        /// <returns>DragDataType</returns>
        public static DragDataType GetDragDataType(this DragEventArgs e)
        {
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy ||
                (e.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link)
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    var col = new PathFileCollection(e);
                    if (col.HasFilesAndPaths) return DragDataType.FilesAndPaths;
                    if (col.HasFiles) return DragDataType.File;
                    return DragDataType.Path;
                }
                if (e.Data.GetDataPresent("UniformResourceLocator", true))
                    return DragDataType.Url;
                if (e.Data.GetDataPresent("Shell IDList Array", true))
                    return DragDataType.IdList;
            }
            return DragDataType.Unsupported;
        }

        /// <summary>
        /// Drops Path data into textBox
        /// </summary>
        /// <param name="form">Parent Form</param>
        /// <param name="e"></param>
        /// <param name="textBox"></param>
        public static void PathOnlyDragDrop(Form form, DragEventArgs e, TextBox textBox)
        {
            try
            {
                var col = new PathFileCollection(e);
                if (col.HasPaths)
                {
                    foreach (var path in col.Paths)
                    {
                        AddFileToFileTb(textBox, path.FolderName);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(form, ex.GetBaseException().Message, ex.GetBaseException().GetType().ToString());
            }
        }

        /// <summary>
        /// Drops files into filesTb
        /// </summary>
        /// <param name="form">Parent Form</param>
        /// <param name="e">DragEventArgs</param>
        /// <param name="filesTb"></param>
        /// <param name="fromTextBox"></param>
        public static void FileDragDrop(Form form, DragEventArgs e, TextBox filesTb, TextBox fromTextBox)
        {
            try
            {
                var col = new PathFileCollection(e);
                if (col.HasFiles)
                {
                    foreach (var file in col.Files)
                    {
                        AddFileToFileTb(filesTb, file.FileName);
                    }
                    fromTextBox.Text = col.Files[0].FullPath;
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show(form, ex.GetBaseException().Message, ex.GetBaseException().GetType().ToString());
            }
        }

        /// <summary>
        /// Common code block to add filename to filenames list
        /// </summary>
        /// <param name="filesTb"></param>
        /// <param name="fileName"></param>
        public static void AddFileToFileTb(Control filesTb, string fileName)
        {
            string files = filesTb.Text.Replace("*.*", string.Empty).Trim();

            var fileList = FilesFromString(files).ToList();
            // Check parameter already specified
            if (fileList.Contains(fileName.ToLower())) return;

            // The filename itself is required
            if (fileName.IndexOf(' ') != -1)
            {
                fileName = string.Format("\"{0}\"", fileName);
            }

            // Add new parameter to existing parameter list
            filesTb.Text = string.Format("{0} {1}", files, fileName).Trim();
        }

        /// <summary>
        /// Break text box entry to file names; keeping white space in file or multi file names in quotes together
        /// </summary>
        /// <param name="files">files text box data</param>
        /// <returns>Individual filenames</returns>
        public static IEnumerable<string> FilesFromString(string files)
        {
            string[] fileList;
            // No spaces in multi file name imply not many or no filename at all
            if (files.IndexOf("\"") == -1)
            {
                fileList = files.Trim().Split(' ');
                for (int i = 0; i < fileList.Length; i++)
                {
                    fileList[i] = fileList[i].ToLower();
                }
                return fileList;
            }

            // Need to break files parameter into individual filenames
            var sb = new StringBuilder();
            bool inQuote = false;
            foreach (char currChar in files)
            {
                // Place Character into Character string unless is white space within quotation marks
                char newChar = currChar;

                // Test for quote and ensure within quote
                if (inQuote)
                {
                    if (currChar == '"')
                    {
                        inQuote = false;
                    }
                    else if (currChar == ' ')
                    {
                        newChar = '\x01';
                    }
                }
                else if (currChar == '"')
                {
                    inQuote = true;
                }

                if (currChar != '"')
                {
                    sb.Append(newChar);
                }
            }

            fileList = sb.ToString().Split(' ');
            for (int i = 0; i < fileList.Length; i++)
            {
                fileList[i] = fileList[i].Replace('\x01', ' ').ToLower();
            }

            return fileList;
        }
    }
}
