/*
 * Drives the real frmLoad window against a local FTP site. Site builds the site once per test
 * class as an xUnit class fixture, then starts a Python FTP server process on the fileDir port and
 * waits for it. Each FormTests instance first deletes the outputs that earlier tests left in the
 * install and updater folders. The tests then open the form, find its controls by name and press
 * its button. Because the tests own the UI thread, every wait pumps messages with
 * Application.DoEvents while it polls the status label.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DownLoadFiles;
using Xunit;

/// <summary>
/// Lays out a small FTP site and serves it with the FTP stand-in of stubs/ on the port that this
/// project's App.config names, until the tests end.
/// </summary>
public class Site : IDisposable
{
    public static readonly string Updater = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
    /// <summary>
    /// ApplicationBase ends with a separator, so GetParent returns the updater folder itself and
    /// Parent is the folder above it; that makes Updater + "rar_data" a path inside the updater
    /// folder.
    /// </summary>
    public static readonly string Install = Directory.GetParent(Updater).Parent.FullName;
    public readonly string Folder;
    readonly Process ftp;

    public Site()
    {
        var url = new Uri(ConfigurationManager.AppSettings["fileDir"]);
        string root = Path.GetFullPath(Path.Combine(Install, "../site"));
        // The URL path begins with a slash and is appended as text, so the site folder mirrors the
        // server path of fileDir under root.
        Folder = root + url.AbsolutePath;
        // Deleting the whole root keeps leftovers from an earlier run, such as a renamed
        // version.xml, out of this run.
        if (Directory.Exists(root)) Directory.Delete(root, true);
        // The version folder "files" also holds UPDATE, SETUP and RAR subfolders, which the files
        // test expects not to reach the install folder.
        foreach (string file in new[] { "files/a.txt", "files/sub/b.txt", "files/UPDATE/u.txt", "files/SETUP/s.txt",
            "files/RAR/r.txt", "archive/rar/pack.rar", "installer/setup/setup.exe" })
        {
            string path = Path.Combine(Folder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Each file's text is "new " plus its site path, so a test can tell which source file
            // landed where.
            File.WriteAllText(path, "new " + file);
        }
        // The fourth version names a folder "missing" that is never created and has no notes; the
        // failure test and the empty-notes check use it.
        File.WriteAllText(Path.Combine(Folder, "version.xml"), "<loadversion>"
            + Version("V1.1.0", "2026-10-01", 0, "files", "<comment><txt>新增文件</txt></comment><comment><txt>Fixes</txt></comment>")
            + Version("V1.2.0", "2026-11-01", 1, "archive", "<comment><txt>Archive</txt></comment>")
            + Version("V1.3.0", "2026-12-01", 2, "installer", "<comment><txt>Installer</txt></comment>")
            + Version("V1.4.0", "2026-12-05", 0, "missing", "") + "</loadversion>");
        string server = Path.GetFullPath(Path.Combine(Install, "../../../stubs/ftpserver.py"));
        ftp = Process.Start("/usr/bin/python3", string.Join(" ", server, root, url.Port,
            ConfigurationManager.AppSettings["userName"], ConfigurationManager.AppSettings["passWord"]));
        // Connects until the server accepts; the filter catches only attempts 0 to 99, so the
        // 101st refusal propagates and fails the fixture after about ten seconds.
        for (int i = 0; ; i++)
        {
            try { new TcpClient("127.0.0.1", url.Port).Close(); break; }
            catch (SocketException) when (i < 100) { Thread.Sleep(100); }
        }
    }

    /// <summary>
    /// The comments text is inserted as raw XML, so the caller passes whole comment elements.
    /// </summary>
    static string Version(string id, string date, int type, string name, string comments) =>
        $"<versionId><id>{id}</id><date>{date}</date><type>{type}</type><name>{name}</name>{comments}</versionId>";

    /// <summary>
    /// xUnit disposes the fixture after the class's last test, so the server stays up for all of
    /// them.
    /// </summary>
    public void Dispose() => ftp.Kill();
}

/// <summary>
/// Drives the real form against the site, one test at a time.
/// </summary>
public class FormTests : IClassFixture<Site>
{
    readonly Site site;

    public FormTests(Site site)
    {
        this.site = site;
        // These are the folders and files that the download tests create, removed so each test
        // starts without them.
        foreach (string dir in new[] { Path.Combine(Site.Install, "sub"), Path.Combine(Site.Install, "rar_data"), Site.Updater + "rar_data" })
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        File.Delete(Path.Combine(Site.Install, "a.txt"));
    }

    /// <summary>
    /// Searches nested controls as well; a missing name throws on the [0] index.
    /// </summary>
    static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

    static frmLoad Open()
    {
        var form = new frmLoad();
        form.Show();
        // Processes queued window messages so the form's start-up work is on screen before the
        // test reads controls.
        Application.DoEvents();
        return form;
    }

    /// <summary>
    /// Selecting a row also checks it alone, as ChoosingVersionShowsNotesAndChecksItAlone shows.
    /// </summary>
    static void Choose(Form form, int index) => Get<ListView>(form, "listView1").Items[index].Selected = true;

    // Waits until the status label shows an end, and gives it.
    static string WaitEnd(Form form)
    {
        var info = Get<Label>(form, "lbInfo");
        var until = DateTime.Now.AddSeconds(30);
        // The labels for success, failure and cancel contain 成功, 失败 and 取消. Any other text keeps
        // the wait going until the 30-second limit fails the assert with the current text.
        while (!new[] { "成功", "失败", "取消" }.Any(info.Text.Contains))
        {
            Assert.True(DateTime.Now < until, info.Text);
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return info.Text;
    }

    static string Download(Form form, int index)
    {
        Choose(form, index);
        Get<Button>(form, "btnDownLoad").PerformClick();
        return WaitEnd(form);
    }

    // Waits for a message box beside the form, closes it and gives its text.
    static Task<string> CloseMessageBox(Form form) => Task.Run(() =>
    {
        for (var until = DateTime.Now.AddSeconds(30); DateTime.Now < until; Thread.Sleep(50))
        {
            // ToArray copies OpenForms first because the UI thread may open or close forms during
            // the scan.
            var box = Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(f => f != form && f.IsHandleCreated && f.Visible);
            if (box == null) continue;
            // Reads the text from a non-public field of the box's own class and closes the box on
            // its own thread through Invoke.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Invoke(new MethodInvoker(box.Close));
            return text;
        }
        return null;
    });

    [Fact]
    public void StartShowsCurrentVersionAndListsVersions()
    {
        using (var form = Open())
        {
            // Expects the first three parts of MainApp's file version 3.0.1.0.
            Assert.Equal("V3.0.1", Get<Label>(form, "lbCurrentversion").Text);
            var rows = Get<ListView>(form, "listView1").Items.Cast<ListViewItem>()
                .Select(item => string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text)));
            Assert.Equal(new[] { "V1.1.0 2026-10-01 多个文件", "V1.2.0 2026-11-01 压缩包", "V1.3.0 2026-12-01 安装包", "V1.4.0 2026-12-05 多个文件" }, rows);
        }
    }

    [Fact]
    public void ChoosingVersionShowsNotesAndChecksItAlone()
    {
        using (var form = Open())
        {
            var list = Get<ListView>(form, "listView1");
            var notes = Get<RichTextBox>(form, "richTextBox1");
            Choose(form, 0);
            // Notes are numbered from 1 under a header for the version; removing \r lets the check
            // ignore line-ending style.
            Assert.Equal("------------版本V1.1.0------------\n1:新增文件\n2:Fixes\n", notes.Text.Replace("\r", ""));
            Assert.Equal(new[] { list.Items[0] }, list.CheckedItems.Cast<ListViewItem>());
            Choose(form, 3);
            Assert.Equal("------------版本V1.4.0------------\n", notes.Text.Replace("\r", ""));
            // Choosing another row unchecks the one before.
            Assert.Equal(new[] { list.Items[3] }, list.CheckedItems.Cast<ListViewItem>());
        }
    }

    [Fact]
    public void FilesDownloadIsCopiedOverInstallFolder()
    {
        // Old text in a.txt proves that the download overwrites it.
        File.WriteAllText(Path.Combine(Site.Install, "a.txt"), "old");
        using (var form = Open())
        {
            Assert.Equal("下载成功", Download(form, 0));
            Assert.Equal("new files/a.txt", File.ReadAllText(Path.Combine(Site.Install, "a.txt")));
            Assert.Equal("new files/sub/b.txt", File.ReadAllText(Path.Combine(Site.Install, "sub/b.txt")));
            Assert.DoesNotContain(Directory.GetDirectories(Site.Install).Select(Path.GetFileName), new[] { "UPDATE", "SETUP", "RAR" }.Contains);
            Assert.False(Directory.Exists(Site.Updater + "tmpData"));
            // Two files lie outside the skipped subfolders: a.txt and sub/b.txt.
            Assert.Equal("2/2", Get<Label>(form, "lbNumber").Text);
        }
    }

    [Fact]
    public void ArchiveDownloadLandsInInstallRarData()
    {
        using (var form = Open())
        {
            Assert.Equal("下载成功", Download(form, 1));
            // The archive from rar/ lands directly in the install folder's rar_data.
            Assert.Equal("new archive/rar/pack.rar", File.ReadAllText(Path.Combine(Site.Install, "rar_data/pack.rar")));
        }
    }

    [Fact]
    public void InstallerDownloadLandsInUpdaterRarData()
    {
        using (var form = Open())
        {
            Assert.Equal("下载成功", Download(form, 2));
            Assert.Equal("new installer/setup/setup.exe", File.ReadAllText(Site.Updater + "rar_data/setup.exe"));
        }
    }

    [Fact]
    public void SecondClickStopsDownload()
    {
        // The main program, running while the user updates.
        string program = Path.Combine(Site.Install, "MainApp");
        // Copies sleep under the name MainApp into the install folder, so a process with the main
        // program's name runs during the update.
        File.Copy("/bin/sleep", program, true);
        var running = Process.Start(program, "60");
        try
        {
            using (var form = Open())
            {
                var button = Get<Button>(form, "btnDownLoad");
                Choose(form, 0);
                button.PerformClick();
                // A second click while the download runs stops it. The test expects nothing
                // copied, the running program left alive and the button back to its start text.
                button.PerformClick();
                Assert.Equal("下载取消", WaitEnd(form));
                Assert.False(File.Exists(Path.Combine(Site.Install, "a.txt")));
                Assert.False(Directory.Exists(Path.Combine(Site.Install, "sub")));
                Assert.False(running.HasExited);
                Assert.Equal("开始下载", button.Text);
            }
        }
        finally { if (!running.HasExited) running.Kill(); }
    }

    [Fact]
    public void StartWhileStoppedDownloadStillRunsIsIgnored()
    {
        using (var form = Open())
        {
            var button = Get<Button>(form, "btnDownLoad");
            Choose(form, 0);
            button.PerformClick();
            // The third click comes while the stopped download may still be running; it must not
            // start a new download.
            button.PerformClick();
            button.PerformClick();
            Assert.Equal("下载取消", WaitEnd(form));
            Assert.False(File.Exists(Path.Combine(Site.Install, "a.txt")));
            Assert.Equal("开始下载", button.Text);
        }
    }

    [Fact]
    public void NothingCheckedShowsMessageAndStartsNoDownload()
    {
        using (var form = Open())
        {
            // Leaves no version checked before the click.
            Get<ListView>(form, "listView1").Items[0].Checked = false;
            // The watcher starts before the click because the click does not return until the
            // message box closes.
            var message = CloseMessageBox(form);
            Get<Button>(form, "btnDownLoad").PerformClick();
            Assert.Contains("未勾选择版本", message.Result);
            Assert.Equal("开始下载", Get<Button>(form, "btnDownLoad").Text);
            Assert.Equal("准备就绪", Get<Label>(form, "lbInfo").Text);
        }
    }

    [Fact]
    public void MissingVersionFolderFailsDownload()
    {
        using (var form = Open())
        {
            // A failed download shows a message box, so the watcher starts before the download.
            var message = CloseMessageBox(form);
            Assert.Equal("下载失败", Download(form, 3));
            Assert.StartsWith("下载文件失败", message.Result);
        }
    }

    [Fact]
    public void NoVersionFileLeavesListEmpty()
    {
        string file = Path.Combine(site.Folder, "version.xml");
        // Renamed only for this test and restored in finally, because later tests share the same
        // site.
        File.Move(file, file + ".off");
        try
        {
            using (var form = Open())
            {
                Assert.Empty(Get<ListView>(form, "listView1").Items);
                // A missing version.xml leaves the form open with an empty list.
                Assert.True(form.Visible);
            }
        }
        finally { File.Move(file + ".off", file); }
    }
}
