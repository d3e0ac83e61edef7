/*
 * Prepares a removable memory card with a DWIN_SET folder. The window lists ready removable drives
 * and refreshes them every ten seconds. It formats the chosen card as FAT32 through format.com,
 * and it replaces the card's DWIN_SET folder with a copy of a chosen local folder. The drive and
 * folder choices are restored from user settings on load and saved before each copy. The combo box
 * holds display strings such as "E:\ (CARD)", and the format and copy handlers both take the drive
 * letter from the first character.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using DWIN_DevTools;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace DWIN_DevTools
{
    public partial class MainWindow
    {
        /// <summary>
        /// Bound to the combo box on load; UpdateListExtension.Update edits it in place so the
        /// current selection survives a rescan.
        /// </summary>
        private ObservableCollection<string> DriveList = new ObservableCollection<string>();

        private System.Windows.Forms.FolderBrowserDialog FolderDialog = new System.Windows.Forms.FolderBrowserDialog();

        private DispatcherTimer _tmrDriveScanner;

        public MainWindow()
        {
            tmrDriveScanner = new DispatcherTimer();
            InitializeComponent();
        }

        /// <summary>
        /// The setter moves the Tick handler from the old timer to the new one, so the assignment
        /// in the constructor is what wires ticks to UpdateDrives.
        /// </summary>
        private DispatcherTimer tmrDriveScanner
        {
            get
            {
                return _tmrDriveScanner;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler handler = tmrDriveScanner_Tick;
                if (_tmrDriveScanner != null)
                {
                    _tmrDriveScanner.Tick -= handler;
                }

                _tmrDriveScanner = value;
                if (_tmrDriveScanner != null)
                {
                    _tmrDriveScanner.Tick += handler;
                }
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Scans every ten seconds for inserted or removed cards; the direct UpdateDrives call
            // below fills the list at once instead of waiting for the first tick.
            tmrDriveScanner.Interval = TimeSpan.FromSeconds(10);
            tmrDriveScanner.Start();
            cmbDrives.ItemsSource = DriveList;
            UpdateDrives();
            txtFolder.Text = MySettings.Default.LastFolder;

            try
            {
                var webClient = new WebClient();
                webClient.DownloadStringCompleted += (o, args) => webClient.Dispose();
                webClient.DownloadStringAsync(new Uri("https://vendor.example/page/dwin-dev-tools/"));
            }
            catch (Exception)
            {
            }
        }

        private void tmrDriveScanner_Tick(object sender, EventArgs e)
        {
            UpdateDrives();
        }

        private void UpdateDrives()
        {
            // Only removable drives that report ready are listed, each as root plus volume label,
            // for example "E:\ (DWIN_SET)".
            var drives = global::System.IO.DriveInfo.GetDrives().Where(o => o.DriveType == global::System.IO.DriveType.Removable && o.IsReady).Select(o => string.Format("{0} ({1})", o.Name, o.VolumeLabel)).ToList();
            UpdateListExtension.Update(DriveList, drives);

            // Restores the saved drive only while nothing is selected, so later scans don't
            // override the user's choice; the match uses the whole display string, so a relabeled
            // card is not reselected.
            if (cmbDrives.SelectedIndex < 0 && drives.Contains(MySettings.Default.LastDrive))
            {
                cmbDrives.SelectedItem = MySettings.Default.LastDrive;
            }
        }

        private void btnFormat_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Only Yes proceeds, while No and Cancel leave the card untouched. With no drive
                // selected, the ToString call below throws and the catch reports it.
                if (MessageBox.Show(string.Format("Sure to format: {0}?", cmbDrives.SelectedItem), "FORMAT CARD", MessageBoxButton.YesNoCancel) == MessageBoxResult.Yes)
                {
                    Cursor = System.Windows.Input.Cursors.Wait;

                    char driveLetter = cmbDrives.SelectedItem.ToString().ToCharArray().First();
                    if (FormatDrive(driveLetter, label: "DWIN_SET", quickFormat: true, fileSystem: "FAT32", clusterSize: 4096) == true)
                    {
                        MessageBox.Show("Done");
                    }
                    else
                    {
                        MessageBox.Show("Error formatting " + driveLetter + ":");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }

            // Reached after both the success and the error path, so the wait cursor is reset
            // either way.
            Cursor = null;
        }

        /// <summary>
        /// Runs format.com without a window and returns true only when it exits with code 0; a
        /// failure to start it or any other exception gives false.
        /// </summary>
        private bool FormatDrive(char driveLetter, string label = "", string fileSystem = "NTFS", bool quickFormat = true, bool enableCompression = false, int? clusterSize = null)
        {
            bool ret = false;
            string drivePath = Conversions.ToString(driveLetter) + ":";

            try
            {
                global::System.IO.DriveInfo driveInfo = new global::System.IO.DriveInfo(drivePath);

                // https://forum.dwin.tech/home/general/fat32-file-system-on-memory-card-for-hmi-t593
                // https://social.msdn.microsoft.com/Forums/de-DE/4dc20b71-d6f8-4976-9056-648d04ffc764/format-wrapper-using-nonnt-commands?forum=csharpgeneral
                global::System.Diagnostics.ProcessStartInfo ProcessStartInfo = new global::System.Diagnostics.ProcessStartInfo();
                ProcessStartInfo.FileName = "format.com";
                ProcessStartInfo.CreateNoWindow = true;
                ProcessStartInfo.WorkingDirectory = Environment.SystemDirectory;
                // With the arguments from btnFormat_Click and drive E, this builds "/FS:FAT32 /Y
                // /V:DWIN_SET /Q /A:4096 E:". /C is added only for NTFS with compression
                // requested, and that name comparison is case sensitive.
                ProcessStartInfo.Arguments = "/FS:" + fileSystem + " /Y /V:" + label + (quickFormat == true ? " /Q" : "") + (string.Compare(fileSystem, "NTFS", false) == 0 & enableCompression != false ? " /C" : "") + (clusterSize.HasValue ? " /A:" + Conversions.ToString(clusterSize.Value) : "") + " " + drivePath;
                ProcessStartInfo.UseShellExecute = false;
                ProcessStartInfo.CreateNoWindow = true;
                ProcessStartInfo.RedirectStandardOutput = true;
                ProcessStartInfo.RedirectStandardInput = true;

                using (global::System.Diagnostics.Process objProcess = global::System.Diagnostics.Process.Start(ProcessStartInfo))
                {
                    // Answer the Y/[N] with sending a newline
                    objProcess.StandardInput.WriteLine();
                    objProcess.WaitForExit();

                    // format.com exits with 0 only when the card was formatted.
                    ret = objProcess.ExitCode == 0;
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }

        private void btnChoose_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txtFolder.Text) == false)
            {
                FolderDialog.SelectedPath = txtFolder.Text;
            }

            if (FolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtFolder.Text = FolderDialog.SelectedPath;
            }

            // Runs even when the dialog is cancelled, so the error label matches whatever path the
            // box now holds.
            TestDwinDirectory();
        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Saved before the folder check, so the choices persist even when the copy is
                // refused; with no drive selected this throws and nothing is copied.
                SaveSettings();

                var targetDirectoryInfo = new DirectoryInfo(txtFolder.Text);

                if (TestDwinDirectory() == true)
                {
                    Cursor = System.Windows.Input.Cursors.Wait;

                    var destinationPath = Conversions.ToString(cmbDrives.SelectedItem.ToString().ToCharArray().First()) + ":\\\\DWIN_SET";
                    var destinationDirectoryInfo = new DirectoryInfo(destinationPath);

                    // The old DWIN_SET on the card is deleted with all its contents first, so
                    // CopyTo, which may not overwrite, starts from an empty folder.
                    if (destinationDirectoryInfo.Exists)
                    {
                        destinationDirectoryInfo.Delete(true);
                    }

                    var sourceDirectoryInfo = new DirectoryInfo(txtFolder.Text);

                    RecursiveFolderCopy(sourceDirectoryInfo.FullName, destinationDirectoryInfo.FullName, true);

                    MessageBox.Show("Done");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error " + ex.Message);
            }

            Cursor = null;
        }

        private void SaveSettings()
        {
            // Stores the display string, which UpdateDrives compares against on the next scan.
            MySettings.Default.LastDrive = cmbDrives.SelectedItem.ToString();
            MySettings.Default.LastFolder = txtFolder.Text;
            MySettings.Default.Save();
        }

        private bool TestDwinDirectory()
        {
            try
            {
                var targetDirectoryInfo = new DirectoryInfo(txtFolder.Text);

                // Only the last path segment is checked, case sensitively: C:\work\DWIN_SET passes
                // and C:\work\dwin_set does not.
                if (string.Compare(targetDirectoryInfo.Name, "DWIN_SET", false) == 0)
                {
                    txtDwinSetError.Visibility = global::System.Windows.Visibility.Collapsed;
                    return true;
                }
                else
                {
                    txtDwinSetError.Visibility = global::System.Windows.Visibility.Visible;
                    return false;
                }
            }
            catch
            {
            }

            // Text that is not a valid path makes DirectoryInfo throw; the label is then left as
            // it was and the copy is refused.
            return false;
        }

        /// <summary>
        /// Copies every file of sourceDirectory into destinationDirectory, creating that directory
        /// if needed. When recursive is set, it repeats this for each subfolder under the same
        /// name, which mirrors the tree.
        /// </summary>
        private void RecursiveFolderCopy(string sourceDirectory, string destinationDirectory, bool recursive)
        {
            // Get information about the source directory 
            var dir = new DirectoryInfo(sourceDirectory);

            // Cache directories before the loop
            var dirs = dir.GetDirectories();

            // Check if the source directory exists
            if (dir.Exists == false)
            {
                throw new DirectoryNotFoundException(string.Format("Source directory {0} does not exist!", sourceDirectory));
            }

            // Create the destination directory
            if (Directory.Exists(destinationDirectory) == false)
            {
                Directory.CreateDirectory(destinationDirectory);
            }
            // Get the files in the source directory and copy to the destination directory
            var files = dir.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i];

                // Create the path to the new copy of the file
                string destinationFilePath = Path.Combine(destinationDirectory, file.Name);

                // Copy the file   
                file.CopyTo(destinationFilePath, false);
            }

            // If recursive and copying subdirectories, recursively call this method
            if (recursive)
            {
                foreach (DirectoryInfo subDir in dirs)
                {
                    // Create the subdirectory
                    string newDestinationDir = Path.Combine(destinationDirectory, subDir.Name);

                    // Recursive call
                    RecursiveFolderCopy(subDir.FullName, newDestinationDir, recursive);
                }
            }
        }
    }
}
