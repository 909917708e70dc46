/*
 * Shows Windows Forms common dialogs and a shell folder picker, and turns their outcome into plain
 * strings: a path, a set of paths or a printer name. A cancelled dialog gives an empty string or
 * an empty array. Every dialog runs through a Show helper that needs a single-threaded apartment.
 * When called from another apartment, the helper starts a dedicated STA thread, blocks until the
 * dialog closes and hands back its result. Dialog owners come from the current foreground window,
 * wrapped by Win32Window. Folder selection goes through FolderPicker, which drives the shell's
 * IFileOpenDialog COM object in folder mode and reports failures as HRESULT codes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QUALARO.Globals.Windows
{
    public static partial class WindowsDialog
    {
        /// <summary>
        /// Exposes a raw window handle as IWin32Window so it can be passed as the owner to
        /// ShowDialog. GetForeground is the only way to get an instance, and it captures whichever
        /// window is in front at call time, which may belong to another process or be a zero
        /// handle.
        /// </summary>
        public sealed class Win32Window : IWin32Window
        {
            [DllImport("user32.dll")]
            private static extern IntPtr GetForegroundWindow();

            private Win32Window(IntPtr handle)
            {
                this.Handle = handle;
            }

            public static Win32Window GetForeground()
            {
                return new Win32Window(GetForegroundWindow());
            }

            public IntPtr Handle { get; }
        }

        #region class: FolderPicker

#pragma warning disable
        internal sealed partial class FolderPicker
        {
            /// <summary>
            /// Builds a shell item from a parsing path such as a folder path. A nonzero return is a
            /// failing HRESULT, and the out item must not be used in that case.
            /// </summary>
            [DllImport("shell32")]
            private static extern int SHCreateItemFromParsingName(
            [MarshalAs(UnmanagedType.LPWStr)] string pszPath,
                System.Runtime.InteropServices.ComTypes.IBindCtx pbc,
            [MarshalAs(UnmanagedType.LPStruct)] Guid riid,
            out IShellItem ppv);

            /// <summary>
            /// The interface is declared with an IUnknown-based layout, so its methods map to
            /// native vtable slots by position. Their order must match the native interface, and
            /// entries with empty signatures still hold a slot, so none may be removed or
            /// reordered. PreserveSig makes each call return its HRESULT instead of throwing.
            /// </summary>
            [ComImport, Guid("42f85136-db7e-439c-85f1-e4075d135fc8"),
            InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            private interface IFileOpenDialog
            {
                [PreserveSig]
                int Show(IntPtr parent); // IModalWindow

                [PreserveSig]
                int SetFileTypes(); // not fully defined

                [PreserveSig]
                int SetFileTypeIndex(int iFileType);

                [PreserveSig]
                int GetFileTypeIndex(out int piFileType);

                [PreserveSig]
                int Advise(); // not fully defined

                [PreserveSig]
                int Unadvise();

                [PreserveSig]
                int SetOptions(FOS fos);

                [PreserveSig]
                int GetOptions(out FOS pfos);

                [PreserveSig]
                int SetDefaultFolder(IShellItem psi);

                [PreserveSig]
                int SetFolder(IShellItem psi);

                [PreserveSig]
                int GetFolder(out IShellItem ppsi);

                [PreserveSig]
                int GetCurrentSelection(out IShellItem ppsi);

                [PreserveSig]
                int SetFileName([MarshalAs(UnmanagedType.LPWStr)] string pszName);

                [PreserveSig]
                int GetFileName([MarshalAs(UnmanagedType.LPWStr)] out string pszName);

                [PreserveSig]
                int SetTitle([MarshalAs(UnmanagedType.LPWStr)] string pszTitle);

                [PreserveSig]
                int SetOkButtonLabel([MarshalAs(UnmanagedType.LPWStr)] string pszText);

                [PreserveSig]
                int SetFileNameLabel([MarshalAs(UnmanagedType.LPWStr)] string pszLabel);

                [PreserveSig]
                int GetResult(out IShellItem ppsi);

                [PreserveSig]
                int AddPlace(IShellItem psi, int alignment);

                [PreserveSig]
                int SetDefaultExtension([MarshalAs(UnmanagedType.LPWStr)] string
                pszDefaultExtension);

                [PreserveSig]
                int Close(int hr);

                [PreserveSig]
                int SetClientGuid(); // not fully defined

                [PreserveSig]
                int ClearClientData();

                [PreserveSig]
                int SetFilter([MarshalAs(UnmanagedType.IUnknown)] object pFilter);

                [PreserveSig]
                int GetResults([MarshalAs(UnmanagedType.IUnknown)] out object
                ppenum);

                [PreserveSig]
                int GetSelectedItems([MarshalAs(UnmanagedType.IUnknown)] out object
                ppsai);
            }

            /// <summary>
            /// Creating an instance of this class creates the shell's file open dialog COM object.
            /// Casting that object to IFileOpenDialog queries it for that interface.
            /// </summary>
            [ComImport, Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7")]
            private class FileOpenDialog // CLSID_FileOpenDialog
            {
            }

            [ComImport, Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE"),
            InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
            private interface IShellItem
            {
                [PreserveSig]
                int BindToHandler(); // not fully defined

                [PreserveSig]
                int GetParent(); // not fully defined

                [PreserveSig]
                int GetDisplayName(SIGDN sigdnName,
                [MarshalAs(UnmanagedType.LPWStr)] out string ppszName);

                [PreserveSig]
                int GetAttributes(); // not fully defined

                [PreserveSig]
                int Compare();  // not fully defined
            }

            /// <summary>
            /// Selects which form of an item's name IShellItem.GetDisplayName returns.
            /// </summary>
            private enum SIGDN : uint
            {
                SIGDN_DESKTOPABSOLUTEEDITING = 0x8004c000,
                SIGDN_DESKTOPABSOLUTEPARSING = 0x80028000,
                SIGDN_FILESYSPATH = 0x80058000,
                SIGDN_NORMALDISPLAY = 0,
                SIGDN_PARENTRELATIVE = 0x80080001,
                SIGDN_PARENTRELATIVEEDITING = 0x80031001,
                SIGDN_PARENTRELATIVEFORADDRESSBAR = 0x8007c001,
                SIGDN_PARENTRELATIVEPARSING = 0x80018001,
                SIGDN_URL = 0x80068000
            }

            /// <summary>
            /// Option bits that are combined and passed to SetOptions.
            /// </summary>
            [Flags]
            private enum FOS
            {
                FOS_OVERWRITEPROMPT = 0x2,
                FOS_STRICTFILETYPES = 0x4,
                FOS_NOCHANGEDIR = 0x8,
                FOS_PICKFOLDERS = 0x20,
                FOS_FORCEFILESYSTEM = 0x40,
                FOS_ALLNONSTORAGEITEMS = 0x80,
                FOS_NOVALIDATE = 0x100,
                FOS_ALLOWMULTISELECT = 0x200,
                FOS_PATHMUSTEXIST = 0x800,
                FOS_FILEMUSTEXIST = 0x1000,
                FOS_CREATEPROMPT = 0x2000,
                FOS_SHAREAWARE = 0x4000,
                FOS_NOREADONLYRETURN = 0x8000,
                FOS_NOTESTFILECREATE = 0x10000,
                FOS_HIDEMRUPLACES = 0x20000,
                FOS_HIDEPINNEDPLACES = 0x40000,
                FOS_NODEREFERENCELINKS = 0x100000,
                FOS_OKBUTTONNEEDSINTERACTION = 0x200000,
                FOS_DONTADDTORECENT = 0x2000000,
                FOS_FORCESHOWHIDDEN = 0x10000000,
                FOS_DEFAULTNOMINIMODE = 0x20000000,
                FOS_FORCEPREVIEWPANEON = 0x40000000,
                /// <summary>
                /// 0x80000000 does not fit in a positive int, so it is cast unchecked to the
                /// matching negative value.
                /// </summary>
                FOS_SUPPORTSTREAMABLEITEMS = unchecked((int)0x80000000)
            }
#pragma warning restore

            /// <summary>
            /// Owner of last resort, used when there is neither a foreground window nor a main
            /// window for this process.
            /// </summary>
            [DllImport("user32")] private static extern IntPtr GetDesktopWindow();

            public string StartingPath { get; set; }
            public string Title { get; set; }
            /// <summary>
            /// Set only after a fully successful Show. After a failure or a cancel it keeps its
            /// earlier value.
            /// </summary>
            public string SelectedPath { get; private set; }

            /// <summary>
            /// With throwException false, every failure, cancellation included, just returns false.
            /// With true, any nonzero HRESULT, cancellation's included, is raised as an exception
            /// through Marshal.ThrowExceptionForHR.
            /// </summary>
            public bool Show(bool throwException)
            {
                var (result, hr) = Show();
                if (throwException && hr != 0)
                {
                    Marshal.ThrowExceptionForHR(hr);
                }

                return result;
            }

            private (bool result, int hr) Show()
            {
                // COM dialogs need an STA thread. From any other apartment the method reruns
                // itself on a new STA thread, whose lambda writes the tuple into the captured
                // local. Join blocks the caller until the dialog closes, so the tuple is read only
                // after it has been written.
                if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                {
                    var result = (false, 0);
                    var thread = new Thread(() => result = Show())
                    {
                        Name = nameof(FolderPicker) + "." + nameof(Show)
                    };

                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    Thread.Sleep(100);
                    thread.Join();
                    return result;
                }

                int hr;
                // Folder-picking and file-system-only options are set first. The HRESULTs from
                // SetOptions, SetTitle and SetFolder are not checked.
                var dialog = (IFileOpenDialog)new FileOpenDialog();
                dialog.SetOptions(FOS.FOS_PICKFOLDERS | FOS.FOS_FORCEFILESYSTEM);
                if (this.Title != null)
                {
                    dialog.SetTitle(this.Title);
                }

                // If the shell cannot parse the starting path, the call ends with that HRESULT
                // before the dialog is ever shown.
                if (this.StartingPath != null)
                {
                    hr = SHCreateItemFromParsingName(this.StartingPath, null,
                        typeof(IShellItem).GUID, out var item);
                    if (hr != 0)
                    {
                        return (false, hr);
                    }

                    dialog.SetFolder(item);
                }

                // The owner is chosen in this order: the foreground window, then this process's
                // main window, then the desktop window.
                var parent = Win32Window.GetForeground().Handle;
                if (parent == IntPtr.Zero)
                {
                    parent = Process.GetCurrentProcess().MainWindowHandle;
                    if (parent == IntPtr.Zero)
                    {
                        parent = GetDesktopWindow();
                    }
                }

                // Blocks until the user closes the dialog.
                hr = dialog.Show(parent);
                if (hr == unchecked((int)0x800704C7))
                { // Cancelled
                    return (false, hr);
                }

                if (hr != 0)
                {
                    return (false, hr);
                }

                // GetResult yields the chosen folder as a shell item, and its desktop-absolute
                // parsing name turns it into a path string.
                hr = dialog.GetResult(out IShellItem resultItem);
                if (hr != 0)
                {
                    return (false, hr);
                }

                hr = resultItem.GetDisplayName(SIGDN.SIGDN_DESKTOPABSOLUTEPARSING, out var path);
                if (hr != 0)
                {
                    return (false, hr);
                }

                this.SelectedPath = path;
                return (true, hr);
            }
        }

        #endregion
        
        /// <summary>
        /// Opens a file.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="filter">The filter of the dialog.</param>
        /// <param name="initialDirectory">The initial directory of the dialog.</param>
        /// <returns>The file path.</returns>
        public static string OpenFile(
            string title = null, 
            string filter = null,
            string initialDirectory = null)
        {
            // The dialog accepts a single existing file. Null arguments become an empty title, an
            // all-files filter and an empty initial directory, and the using block disposes the
            // dialog once the result is read.
            using (var dialog = new OpenFileDialog
            {
                Title = title ?? string.Empty,
                Filter = filter ?? "All Files(*.*)|*.*",
                InitialDirectory = initialDirectory ?? string.Empty,
                CheckPathExists = true,
                CheckFileExists = true,
                Multiselect = false
            })
            {
                // dialog is typed as OpenFileDialog, so this call binds to the Show overload that
                // restores the process current directory.
                return dialog.Show() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Opens files.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="filter">The filter of the dialog.</param>
        /// <param name="initialDirectory">The initial directory of the dialog.</param>
        /// <returns>The file paths.</returns>
        public static string[] OpenFiles(
            string title = null,
            string filter = null,
            string initialDirectory = null)
        {
            // Set up the same way as OpenFile but with Multiselect on, so FileNames holds every
            // chosen file.
            using (var dialog = new OpenFileDialog
            {
                Title = title ?? string.Empty,
                Filter = filter ?? "All Files(*.*)|*.*",
                InitialDirectory = initialDirectory ?? string.Empty,
                CheckPathExists = true,
                CheckFileExists = true,
                Multiselect = true
            })
            {
                // Also binds to the OpenFileDialog overload of Show; a cancel yields an empty
                // array rather than null.
                return dialog.Show() == DialogResult.OK ? dialog.FileNames : Array.Empty<string>();
            }
        }

        /// <summary>
        /// Saves a file.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="filter">The filter of the dialog.</param>
        /// <param name="initialPath">The initial directory or file of the dialog.</param>
        /// <returns>The file path.</returns>
        public static string SaveFile(
            string title = null,
            string filter = null, 
            string initialPath = null)
        {
            // Splits initialPath into folder and name. For C:\out\report.txt the dialog opens in
            // C:\out with report.txt filled in. For a bare root such as C:\, GetDirectoryName
            // gives null, so the root itself becomes the directory and the name is empty. For
            // null, both stay empty.
            string initialDirectory = Path.GetDirectoryName(initialPath);
            if (initialDirectory == null && Path.IsPathRooted(initialPath))
            {
                initialDirectory = initialPath;
            }

            // No existence checks are made, so a name for a file that does not yet exist is
            // returned as typed. Names are still validated.
            using (var dialog = new SaveFileDialog
            {
                Title = title ?? string.Empty,
                Filter = filter ?? "All Files(*.*)|*.*",
                InitialDirectory = initialDirectory ?? string.Empty,
                FileName = Path.GetFileName(initialPath) ?? string.Empty,
                CheckPathExists = false,
                CheckFileExists = false,
                ValidateNames = true
            })
            {
                // SaveFileDialog is not an OpenFileDialog, so this call binds to the CommonDialog
                // overload and the current directory is not restored afterwards.
                return dialog.Show() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// Selects a folder.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="root">The root special folder.</param>
        /// <returns>The folder path.</returns>
        public static string SelectFolder(string title = null, 
            Environment.SpecialFolder root = Environment.SpecialFolder.Desktop)
        {
            // Resolves the special folder to a path and delegates to the other overload; by
            // default the picker starts at the desktop.
            return SelectFolder(title, Environment.GetFolderPath(root));
        }

        /// <summary>
        /// Selects a folder.
        /// </summary>
        /// <param name="title">The title of the dialog.</param>
        /// <param name="startingPath">The starting path.</param>
        /// <returns>The folder path.</returns>
        public static string SelectFolder(string title, string startingPath)
        {
            // Title and StartingPath may be null, in which case the picker keeps the shell's
            // default title and starting folder.
            var folderPicker = new FolderPicker
            {
                Title = title,
                StartingPath = startingPath
            };

            // Errors are not thrown here, so a cancel and a failure both give an empty string.
            if (!folderPicker.Show(false))
            {
                return string.Empty;
            }

            // The path is returned only if it names a directory that exists; otherwise the result
            // is an empty string.
            return Directory.Exists(folderPicker.SelectedPath) ? folderPicker.SelectedPath : string.Empty;
        }

        /// <summary>
        /// Selects a printer.
        /// </summary>
        /// <returns>The printer.</returns>
        public static string SelectPrinter()
        {
            // Page-range, selection and print-to-file choices are turned off, so only a printer
            // can be chosen. The selected printer's name is returned, or an empty string on
            // cancel.
            using (var dialog = new PrintDialog
            {
                AllowCurrentPage = false,
                AllowSelection = false,
                AllowSomePages = false,
                AllowPrintToFile = false,
                PrintToFile = false
            })
            {
                return dialog.Show() == DialogResult.OK ? dialog.PrinterSettings.PrinterName : string.Empty;
            }
        }


        /// <summary>
        /// Workaround for issue: http://social.msdn.microsoft.com/Forums/en-US/winforms/thread/22cf0eb7-b3f0-4abf-bead-81dbb153096d/ 
        /// Shows the file dialog and restores the current directory afterwards.
        /// </summary>
        public static DialogResult Show(this OpenFileDialog dialog)
        {
            // The current directory is saved before the dialog is shown and put back in the
            // finally block, even if showing throws.
            var previousDirectory = Directory.GetCurrentDirectory();
            try
            {
                // The cast makes this a call to the CommonDialog overload. Without it the call
                // would bind to this method again and recurse.
                return ((CommonDialog)dialog).Show();
            }
            finally
            {
                if (Directory.GetCurrentDirectory() != previousDirectory)
                {
                    Directory.SetCurrentDirectory(previousDirectory);
                }
            }
        }

        /// <summary>
        /// Shows the dialog owned by the foreground window.
        /// MSDN States that you should call all these dialogs from an 'STA' thread,
        /// so when called from another thread the dialog is shown on a new STA thread.
        /// </summary>
        public static DialogResult Show(this CommonDialog dialog)
        {
            // A null dialog is rejected before any thread is started.
            if (dialog == null)
            {
                throw new ArgumentNullException(nameof(dialog));
            }

            // On an STA thread the dialog is shown modally, owned by the current foreground
            // window.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                return dialog.ShowDialog(Win32Window.GetForeground());
            }

            DialogResult result = DialogResult.None;
            
            // Otherwise a new STA thread reruns this method, which now takes the STA branch, and
            // stores the outcome in the captured result. Join makes the caller wait until the
            // dialog closes before result is returned.
            var thread = new Thread(() =>
            {
                result = dialog.Show();
            })
            {
                Name = nameof(WindowsDialog) + "." + nameof(Show)
            };


            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Thread.Sleep(100);
            thread.Join();
            return result;
        }
    }
}
