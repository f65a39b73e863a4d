/*
 * Downloads a chosen release from an FTP server and, for the multi-file kind, installs it by
 * copying over the folder above the application. On construction it reads the server root and
 * credentials from app settings, shows the installed executable's version, and fills the list view
 * from version.xml, with each row's Tag holding its versionId entry. The download button starts
 * filesLoad on a background thread, which lists remote files according to the entry's type,
 * downloads each one, and reports progress back to the UI through Invoke. The shared bDownLoad
 * flag is the cancel signal: the button clears it, and the worker checks it between files and
 * while copying.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using System.Configuration;

namespace DownLoadFiles
{
    public partial class frmLoad : Form
    {
        /// <summary>
        /// Cancel flag shared by the UI thread and the worker; set true when a download starts,
        /// cleared by the stop click or when the worker ends.
        /// </summary>
        private bool bDownLoad;
        /// <summary>
        /// Remote folder of the version being fetched; starts equal to m_BaseFileDir and gets the
        /// entry's name appended when a download starts.
        /// </summary>
        private string m_FileDir="";
        /// <summary>
        /// FTP root from the fileDir setting; version.xml is read from here and version folders are
        /// resolved under it.
        /// </summary>
        private string m_BaseFileDir = "";
        private string m_UserName = "";
        private string m_PassWord = "";
        private string m_exe="";
        /// <summary>
        /// Type of the checked entry: 1 and 2 pick the archive and setup paths in filesLoad, any
        /// other value the full-tree copy; reset to 0 on stop.
        /// </summary>
        private int m_selectedIndex = 0;
        /// <summary>
        /// Kept so a second start click is ignored while this thread is still alive.
        /// </summary>
        private Thread m_thread;
        #region 构造函数
        public frmLoad()
        {
            InitializeComponent();
            lbCurrentversion.Text = "";
            // Must run before the version list is loaded, because that needs the root path and
            // credentials read here.
            IniParameter();
            this.Text = "伟创电气－版本下载";
            // Fills the version list at startup as if the button were clicked; sender and
            // arguments are not used.
            btnVersion_Click(null, null);
        }
        private void IniParameter() 
        {
            // Any failure, such as a missing setting (ToString on null throws) or a missing
            // executable, ends setup silently, leaving the remaining colors and version label
            // unset.
            try
            {
                m_FileDir = ConfigurationManager.AppSettings["fileDir"].ToString();
                // Kept separately so each download rebuilds m_FileDir from the root instead of
                // appending to a previous version's folder.
                m_BaseFileDir = m_FileDir;
                m_UserName = ConfigurationManager.AppSettings["userName"].ToString();
                m_PassWord = ConfigurationManager.AppSettings["passWord"].ToString();
                m_exe = ConfigurationManager.AppSettings["exeName"].ToString();

                this.ForeColor = Color.FromArgb(51,51,51);
                this.BackColor = Color.FromArgb(236, 233, 216);
                this.panel2.BackColor = Color.FromArgb(236, 233, 216);
                this.panel2.ForeColor = Color.FromArgb(51, 51, 51);

                this.panel1.BackColor = Color.FromArgb(236, 233, 216);
                this.panel1.ForeColor = Color.FromArgb(51, 51, 51);

                this.btnVersion.ForeColor = Color.FromArgb(51, 51, 51);
                this.btnDownLoad.ForeColor = Color.FromArgb(51, 51, 51);

                this.listView1.ForeColor = Color.FromArgb(51, 51, 51);
                this.richTextBox1.ForeColor= Color.FromArgb(51, 51, 51);

                bDownLoad = false;

                // ApplicationBase ends with a separator, so GetParent returns the application
                // folder itself and .Parent is the folder above it; the exe named by exeName is
                // looked up there, the same folder filesLoad installs into.
                DirectoryInfo infoDir = Directory.GetParent(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                string filePath = string.Format(@"{0}\{1}", infoDir.Parent.FullName, m_exe);
                FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(filePath);
                this.lbCurrentversion.Text = string.Format("V{0}.{1}.{2}",
                fileVersion.FileMajorPart, fileVersion.FileMinorPart, fileVersion.FileBuildPart);

                lbCurrentversion.ForeColor = Color.FromArgb(59, 163, 84);


            }
            catch (Exception)
            { }
        }
        #endregion

        #region 按钮事件响应
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            // The caption doubles as state: the start caption means idle, any other caption means
            // a run is active, so the else branch handles a stop click.
            if (btnDownLoad.Text.Trim().CompareTo("开始下载") == 0)
            {
                if (m_thread != null && m_thread.IsAlive)
                {
                    return;
                }
                if (listView1.CheckedItems.Count == 0)
                {
                    MessageBox.Show("未勾选择版本，请从版本列表中勾选对应的版本下载");
                    return;
                }
                // Only the first checked row is used; listView1_ItemChecked keeps at most one row
                // checked.
                versionId item = (versionId)listView1.CheckedItems[0].Tag;
                // Without a name, m_FileDir keeps its current value.
                if (!string.IsNullOrEmpty(item.name))
                {
                    // Remote path parts are joined with "//" throughout; filesLoad later turns
                    // them into backslashes for local paths.
                    m_FileDir = string.Format("{0}//{1}", m_BaseFileDir, item.name);
                }
                m_selectedIndex = item.type;
                btnDownLoad.Text = "停止下载";
                bDownLoad = true;
                // A background thread does not keep the process alive if the form closes
                // mid-download.
                m_thread = new Thread(new ThreadStart(filesLoad));
                m_thread.IsBackground = true;
                m_thread.Start();
            }
            else
            {
                // Stopping only clears the flag; the worker sees it before the next file or during
                // copying, and the file in progress still completes.
                btnDownLoad.Text = "开始下载";
                bDownLoad = false;
                m_selectedIndex = 0;
            }
        }
        #endregion

        #region 自定义函数
        private delegate void showNumber(int total, int current);
        /// <summary>
        /// Reached only through Invoke from the worker; Maximum is set before Value so the value
        /// stays within the bar's range.
        /// </summary>
        private void showCurrentNumber(int total, int current)
        {
            progressBarNum.Maximum = total;
            progressBarNum.Value = current;
            lbNumber.Text = string.Format("{0}/{1}", current, total);
        }

        private delegate void showText(string text);
        /// <summary>
        /// Status texts containing the success, failure or cancel words end a run, so the caption
        /// goes back to start, which btnDownLoad_Click reads as idle.
        /// </summary>
        private void showLabelText(string text)
        {
            lbInfo.Text = text;
            if (text.Contains("成功") || text.Contains("失败") || text.Contains("取消"))
            {
                btnDownLoad.Text = "开始下载";
            }
        }
        private void filesLoad()
        {
            string desDir = "";
            try
            {
                // Destination for type 0: a tmpData folder in the application folder, later copied
                // over the install folder.
                desDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "tmpData";
                string[] fileNames = new string[0];
                switch (m_selectedIndex)
                {
                    case 1:
                        {
                            DirectoryInfo infoDir = Directory.GetParent(AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
                            // Archives (type 1) go to rar_data one level above the application
                            // folder; setup packages (type 2) go to rar_data inside it.
                            desDir = infoDir.Parent.FullName+"\\rar_data";
                            // createDirectory empties any earlier contents so only this run's
                            // files remain.
                            createDirectory(desDir);
                            fileNames = getRarNames(desDir,m_FileDir, "rar");
                        }
                        break;
                    case 2:
                        {
                            desDir = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "rar_data";
                            createDirectory(desDir);
                            fileNames = getRarNames(desDir, m_FileDir, "setup");
                        }
                        break;
                    default:
                        {
                            createDirectory(desDir);
                            fileNames = getFileNames(desDir, m_FileDir);
                        }
                        break;
                }
                int fileCount = fileNames.Length;
                // An empty listing is reported as a failure.
                if (fileCount > 0)
                {
                    lbInfo.Invoke(new showText(showLabelText), "正在下载，请稍等...");

                    int current = 0;
                    progressBarNum.Invoke(new showNumber(showCurrentNumber), fileCount, current);

                    foreach (string fileName in fileNames)
                    {
                        if (!bDownLoad) { break; }

                        //压缩文件要拷贝出来，而不是覆盖式更新
                        string desFilePath = "";
                        // Archive and setup files are stored flat by file name; type 0 keeps the
                        // remote tree by swapping the remote root for desDir, e.g. root//a//b.dll
                        // becomes desDir\a\b.dll, whose subfolder getFileNames already created.
                        if (m_selectedIndex == 1 || m_selectedIndex == 2)
                        {
                            desFilePath = string.Format("{0}\\{1}",desDir,Path.GetFileName(fileName));
                        }
                        else 
                        {
                            desFilePath = fileName.Replace(m_FileDir, desDir).Replace("//", "\\");
                        }
                        // A failed transfer throws and ends the whole run in the catch below.
                        DownloadFileByFtpWebRequest(fileName, desFilePath);
                        current++;
                        progressBarNum.Invoke(new showNumber(showCurrentNumber), fileCount, current);
                    }

                    // Types 1 and 2 end here by opening the folder; returning inside the try also
                    // skips the cleanup after the catch, so the downloaded files stay in rar_data.
                    if (m_selectedIndex == 1 || m_selectedIndex == 2)
                    {
                        System.Diagnostics.Process.Start("explorer.exe", desDir);
                        lbInfo.Invoke(new showText(showLabelText), "下载成功");
                        return;
                    }

                    if (bDownLoad)
                    {
                        lbInfo.Invoke(new showText(showLabelText), "下载完成，导入中...");
                        // Running copies of the installed executable are ended before their files
                        // are overwritten.
                        killProcess();
                    }
                    // The same folder whose executable version IniParameter displays.
                    string installDirectory = Directory.GetParent(AppDomain.CurrentDomain.SetupInformation.ApplicationBase).Parent.FullName;
                    if (bDownLoad && Directory.Exists(desDir)) 
                    {
                        // copyDirectory checks bDownLoad after each file and folder, so a stop
                        // here ends the copy early and the branch below reports cancellation.
                        copyDirectory(desDir, installDirectory);
                        Directory.Delete(desDir, true);
                    }
                   
                    if (!bDownLoad)
                    {
                        if (Directory.Exists(desDir))
                        {
                            Directory.Delete(desDir, true);
                        }
                        
                        lbInfo.Invoke(new showText(showLabelText), "下载取消");
                    }
                    else
                    {
                        lbInfo.Invoke(new showText(showLabelText), "下载成功");
                        System.Diagnostics.Process.Start("explorer.exe", installDirectory);
                    }

                    bDownLoad = false;
                }
                else
                {
                    lbInfo.Invoke(new showText(showLabelText), "下载失败");
                    bDownLoad = false;
                }

            }
            catch (Exception ex)
            {
                // Any error from listing, downloading or copying lands here, and the partial
                // download folder is removed.
                MessageBox.Show("下载文件失败" + ex.Message);
                lbInfo.Invoke(new showText(showLabelText), "下载失败");
                if (!string.IsNullOrEmpty(desDir))
                {
                    if(Directory.Exists(desDir))
                        Directory.Delete(desDir, true);
                }
                bDownLoad = false;
            }
            // Reached on every path except the archive/setup return; for type 0 the folder has
            // usually been deleted already.
            if (Directory.Exists(desDir))
                Directory.Delete(desDir, true);

        }
        /// <summary>
        /// Lists the remote subfolder srcDir//name and returns full remote paths, skipping blank
        /// lines; e.g. name "rar" lists root//rar and yields root//rar//x.rar.
        /// </summary>
        private string[] getRarNames(string tmpDir,string srcDir, string name) 
        {
            tmpDir = string.Format("{0}\\{1}",tmpDir,name);
            string fileDir = string.Format("{0}//{1}",srcDir,name);
            string[] rarNames = GetFileList(tmpDir, fileDir, WebRequestMethods.Ftp.ListDirectory);
            List<string> fileNames = new List<string>();
            for (int i = 0; i < rarNames.Length; i++)
            {
                if (string.IsNullOrEmpty(rarNames[i])) 
                continue;
                fileNames.Add(string.Format("{0}//{1}",fileDir,rarNames[i]));
            }
            return fileNames.ToArray();
        }
        /// <summary>
        /// Matches process names case-insensitively against exeName with ".exe" removed, e.g.
        /// "App.exe" matches a process named "APP".
        /// </summary>
        private void killProcess() 
        {
            Process[] processes = Process.GetProcesses();
            for (int i = 0; i < processes.Length; i++)
            {
                if(processes[i].ProcessName.Trim().ToUpper().CompareTo(m_exe.Replace(".exe","").Trim().ToUpper())==0)
                    processes[i].Kill();
            }
            // The pause gives ended processes time to release their files before copying starts.
            System.Threading.Thread.Sleep(1500);
        }
        /// <summary>
        /// Sends one FTP request with the given listing method and returns the response line by
        /// line, decoded as gb2312 so non-ASCII names read correctly.
        /// </summary>
        private string[] GetFileList(string desDir, string srcDir,string type)
        {
            FtpWebRequest req = (FtpWebRequest)WebRequest.Create(srcDir);
            req.Method = type;
            req.Credentials = new NetworkCredential(m_UserName, m_PassWord);
            FtpWebResponse resp = (FtpWebResponse)req.GetResponse();//获取请求并返回执行结果
            Stream respStream = resp.GetResponseStream();
            StreamReader reader = new StreamReader(respStream, Encoding.GetEncoding("gb2312"));//应该是获取响应流是乱码，声明encoding  
            List<string> result = new List<string>();
            while (!reader.EndOfStream)
            {
                string str = reader.ReadLine();
                result.Add(str);
            }
            reader.Close();
            respStream.Close();
            return result.ToArray();

        }


        /// <summary>
        /// Recursively collects remote file paths. The detailed listing marks folders with
        /// "&lt;DIR&gt;", while the plain listing gives bare names; each folder is blanked out of
        /// the plain list so it is not fetched as a file, then descended into, except UPDATE, SETUP
        /// and RAR in any case.
        /// </summary>
        private string[] getFileNames(string desDir, string srcDir) 
        {
            List<string> listFile = new List<string>();

            string[] files = GetFileList(desDir, srcDir, WebRequestMethods.Ftp.ListDirectoryDetails);
            string[] fileNames = GetFileList(desDir, srcDir, WebRequestMethods.Ftp.ListDirectory);

            for (int i = 0; i < files.Length; i++)
            {
                if (files[i].Contains("<DIR>")) 
                {
                    // Takes the text after the marker as the folder name, e.g. a line ending in
                    // "<DIR>    lib" gives "lib".
                    string subDirName = files[i].Split(new string[] { "<DIR>" }, StringSplitOptions.None)[1].Trim(); 
                    for (int j = 0; j < fileNames.Length; j++)
                    {
                        if (fileNames[j].ToUpper().Trim().CompareTo(subDirName.ToUpper().Trim()) == 0) 
                        {
                            // Blanked names are skipped by the final loop.
                            fileNames[j] = "";
                            break;
                        }
                    }

                    if (subDirName.ToUpper().Trim().CompareTo("UPDATE") == 0 
                        || subDirName.ToUpper().Trim().CompareTo("SETUP") == 0
                        || subDirName.ToUpper().Trim().CompareTo("RAR") == 0)
                    { continue; }

                    string subDesDir = string.Format("{0}\\{1}", desDir, subDirName);
                    string subSrcDir = string.Format("{0}//{1}", srcDir, subDirName);
                    // The local folder is created before its files are listed so the later
                    // download can write into it.
                    createDirectory(subDesDir);
                    listFile.AddRange(getFileNames(subDesDir, subSrcDir));
                }
                
            }

            for (int i = 0; i < fileNames.Length; i++) 
            {
                if (string.IsNullOrEmpty(fileNames[i]))
                    continue;
                listFile.Add(string.Format("{0}//{1}",srcDir,fileNames[i]));
            }
            
            return listFile.ToArray();
        }
        /// <summary>
        /// 判断目标目录是否存在，不存在直接新建， 存在先删除在新建
        /// </summary>
        private void createDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// 递归所有的目录拷贝
        /// </summary>
        /// <param name="sourceDirectory">源目录</param>
        /// <param name="destDirectory">目标目录</param>
        private void copyDirectory(string sourceDirectory, string destDirectory)
        {
            // A missing source is created so GetFiles and GetDirectories do not throw.
            if (!Directory.Exists(sourceDirectory))
            {
                Directory.CreateDirectory(sourceDirectory);
            }
            if (!Directory.Exists(destDirectory))
            {
                Directory.CreateDirectory(destDirectory);
            }

            // Files at this level are copied before subfolders are descended into.
            copyFile(sourceDirectory, destDirectory);

            string[] directoryNames = Directory.GetDirectories(sourceDirectory);
            foreach (string directoryName in directoryNames)
            {
                // The destination keeps the relative name, e.g. source C:\t with child C:\t\lib
                // gives destDirectory\lib.
                string destDirectoryName = destDirectory + "\\" + directoryName.Substring(sourceDirectory.Length + 1);
                copyDirectory(directoryName, destDirectoryName);
                // Checked after each subfolder so a stop ends the recursion without visiting the
                // rest.
                if (!bDownLoad) { return; }
            }


        }

        private void copyFile(string sourceDirectory, string destDirectory)
        {
            string[] fileNames = Directory.GetFiles(sourceDirectory);
            foreach (string fileName in fileNames)
            {
                // Relative file name from the prefix, as in copyDirectory.
                string destFileName = destDirectory + "\\" + fileName.Substring(sourceDirectory.Length + 1);
                // Existing files are overwritten; new ones are copied plainly.
                if (File.Exists(destFileName))
                {
                    File.Copy(fileName, destFileName, true);
                }
                else 
                {
                    File.Copy(fileName, destFileName);
                }
                if (!bDownLoad) { return; }
            }
        }


        /// <summary>
        /// Issues a size request whose response is closed unread, then a separate non-keep-alive
        /// download whose stream is written to fileNameSaveAs; FileMode.Create replaces an existing
        /// file. Errors throw to the caller; a normal end always returns true.
        /// </summary>
        private bool DownloadFileByFtpWebRequest(string fileName, string fileNameSaveAs)
        {
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(fileName);
            ftpRequest.Credentials = new NetworkCredential(m_UserName, m_PassWord);
            ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            FtpWebResponse sizeResponse = (FtpWebResponse)ftpRequest.GetResponse();
            sizeResponse.Close();

            ftpRequest = (FtpWebRequest)FtpWebRequest.Create(fileName);
            ftpRequest.Credentials = new NetworkCredential(m_UserName, m_PassWord);
            ftpRequest.KeepAlive = false;
            ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;

            FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
            Stream respStream = ftpResponse.GetResponseStream();

            FileStream fileStream = new FileStream(fileNameSaveAs, FileMode.Create);

            int bufferSize = 2048;
            int rSize;
            byte[] buffer = new byte[bufferSize];

            try
            {
                // Read returns 0 only at end of stream, which ends the loop; each pass writes just
                // the rSize bytes actually read.
                rSize = respStream.Read(buffer, 0, bufferSize);
                while (rSize > 0)
                {
                    fileStream.Write(buffer, 0, rSize);
                    rSize = respStream.Read(buffer, 0, bufferSize);
                }
            }
            finally
            {
                // Closing in finally releases the local file and connection even if a read or
                // write throws.
                respStream.Close();
                fileStream.Close();
                ftpResponse.Close();
            }

            return true;
        }
        #endregion

        private void btnVersion_Click(object sender, EventArgs e)
        {
            // The version list always comes from the root, not from a version folder.
            string url = m_BaseFileDir + "//version.xml";
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(loadversion));

                Stream stream = getVersionFileStream(url);
                // Each versionId entry of the deserialized loadversion becomes one row; any error
                // leaves the list as it was, since the catch is empty.
                loadversion config = (loadversion)xs.Deserialize(stream);
                stream.Close();
                this.listView1.Items.Clear();
                // The first cell is left empty, followed by id, date and a type text; type values
                // other than 1 and 2 show the multi-file text, same as 0.
                foreach (versionId item in config.versionId)
                {
                    ListViewItem lv = new ListViewItem();
                    lv.SubItems.Add(item.id);
                    lv.SubItems.Add(item.date);
                    string type = "多个文件";
                    switch (item.type) 
                    {
                        case 0: { } break;
                        case 1: { type = "压缩包"; } break;
                        case 2: { type = "安装包"; } break;
                    }
                    lv.SubItems.Add(type);
                    // The entry is read back from Tag by btnDownLoad_Click and
                    // listView1_SelectedIndexChanged.
                    lv.Tag = item;
                    this.listView1.Items.Add(lv);
                    
                }

                if (this.listView1.Items.Count > 0)
                {
                    // The first row is preselected.
                    this.listView1.Items[0].Selected = true;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Same two requests as DownloadFileByFtpWebRequest, but returns the open response stream,
        /// which the caller reads and closes.
        /// </summary>
        private Stream getVersionFileStream(string fileName)
        {

            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(fileName);
            ftpRequest.Credentials = new NetworkCredential(m_UserName, m_PassWord);
            ftpRequest.Method = WebRequestMethods.Ftp.GetFileSize;
            FtpWebResponse sizeResponse = (FtpWebResponse)ftpRequest.GetResponse();
            sizeResponse.Close();

            ftpRequest = (FtpWebRequest)FtpWebRequest.Create(fileName);
            ftpRequest.Credentials = new NetworkCredential(m_UserName, m_PassWord);
            ftpRequest.KeepAlive = false;
            ftpRequest.Method = WebRequestMethods.Ftp.DownloadFile;

            FtpWebResponse ftpResponse = (FtpWebResponse)ftpRequest.GetResponse();
            Stream respStream = ftpResponse.GetResponseStream();
            return respStream;
        }

        /// <summary>
        /// Paints the whole header with the form background, then draws each column's title 5
        /// pixels right of its computed left edge, 3 pixels from the top.
        /// </summary>
        private void listView1_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            Brush brush = new SolidBrush(Color.FromArgb(236, 233, 216));
            Brush tbrush = new SolidBrush(Color.FromArgb(51, 51, 51));
            Font fList = new Font("宋体", 9f, FontStyle.Regular);
            e.Graphics.FillRectangle(brush, e.Bounds);

            int n = this.listView1.Columns.Count;
            // With no columns only the background is painted.
            if (n == 0)
                return;
            Rectangle rect = new Rectangle();
            Point textPoint = new Point();
            rect.Y = 0;
            rect.Height = e.Bounds.Height - 1;
            textPoint.Y = 3;
            for (int i = 0; i < n; i++)
            {
                if (i == 0)
                {
                    rect.X = 0;
                    rect.Width = this.listView1.Columns[i].Width;
                }
                else
                {
                    rect.X = rect.Width;
                    rect.X += 1;
                    rect.Width += this.listView1.Columns[i].Width - 1;
                }
                textPoint.X = rect.X + 5;
                e.Graphics.DrawString(this.listView1.Columns[i].Text, fList, tbrush, textPoint);
            }
            // The brushes and font are created on every paint and released here.
            brush.Dispose();
            tbrush.Dispose();
            fList.Dispose();
        }

        private void listView1_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Only the header is custom drawn; rows and cells use default drawing.
            e.DrawDefault = true;
        }

        private void listView1_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lbInfo_Click(object sender, EventArgs e)
        {

        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection can be empty while it changes, so there is nothing to show.
            if (listView1.SelectedItems.Count == 0)
            {
                return;
            }
            StringBuilder str = new StringBuilder();
            ListViewItem item = listView1.SelectedItems[0];
            versionId node = (versionId)item.Tag;
            str.Append("------------版本").Append(node.id).Append("------------\r\n");
            // Notes are numbered from 1 in the text box.
            for (int i = 0; i < node.comment.Count; i++)
            {
                str.Append(string.Format("{0}:{1}", i + 1, node.comment[i].txt)).Append("\r\n");
            }
            this.richTextBox1.Text = str.ToString();
            // Selecting a row also checks it, and listView1_ItemChecked then unchecks the others,
            // so the selected version is the one downloaded.
            listView1.SelectedItems[0].Checked = true;
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Unchecking the others raises this event again with Checked false, which skips the
            // loop, so it does not recurse further.
            if (e.Item.Checked)
            {
                foreach (ListViewItem lvi in listView1.CheckedItems)
                {
                    if (lvi != e.Item) lvi.Checked = false;
                }
            }
        }
    }
}
