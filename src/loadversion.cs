using System.Collections.Generic;
using System.Xml.Serialization;

namespace DownLoadFiles
{
    /// <summary>
    /// version.xml 的根节点：版本列表
    /// </summary>
    public class loadversion
    {
        [XmlElement("versionId")]
        public List<versionId> versionId { get; set; } = new List<versionId>();
    }

    /// <summary>
    /// 一个版本：type 0 多个文件，1 压缩包，2 安装包；name 为 fileDir 下该版本的目录
    /// </summary>
    public class versionId
    {
        public string id { get; set; }
        public string date { get; set; }
        public int type { get; set; }
        public string name { get; set; }
        [XmlElement("comment")]
        public List<comment> comment { get; set; } = new List<comment>();
    }

    /// <summary>
    /// 一条更新内容
    /// </summary>
    public class comment
    {
        public string txt { get; set; }
    }
}
