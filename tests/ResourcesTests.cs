using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NorriNia.Accelerator.Properties;
using Xunit;

public class ResourcesTests
{
    /// <summary>
    /// Every entry the forms read is found in the built assembly under the base name their
    /// ComponentResourceManager uses, and the image list's stream gives its five images.
    /// </summary>
    [Fact]
    public void EveryEntryOfTheFormsAndPropertiesIsFound()
    {
        var main = new ResourceManager("DownloadMonitor.MainForm", typeof(Resources).Assembly);
        Assert.IsType<Icon>(main.GetObject("notifyIcon1.Icon"));
        Assert.IsType<Icon>(main.GetObject("$this.Icon"));
        var list = new ImageList { ImageStream = (ImageListStreamer)main.GetObject("lvconImgList.ImageStream") };
        Assert.Equal(5, list.Images.Count);
        list.Images.SetKeyName(4, "gzip");
        Assert.Equal(4, list.Images.IndexOfKey("gzip"));
        var stats = new ResourceManager("DownloadStatistics.DownloadStatsForm", typeof(Resources).Assembly);
        Assert.IsType<Icon>(stats.GetObject("$this.Icon"));
        Assert.NotNull(Resources.nav_close);
        Assert.NotNull(Resources.download_total32);
        Assert.NotNull(Resources.DalbeVia131);
    }
}
