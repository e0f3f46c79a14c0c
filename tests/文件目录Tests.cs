using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Xunit;
using zenretix;
using zenretix.FileEncoding;

public class 文件目录Tests : IDisposable
{
    readonly string 临时目录 = Directory.CreateTempSubdirectory().FullName;

    public void Dispose()
    {
        Directory.Delete(临时目录, true);
    }

    string 建文件(string 相对路径)
    {
        string path = Path.Combine(临时目录, 相对路径);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, 相对路径);
        return path;
    }

    [Fact]
    public void 列出所有文件含子目录()
    {
        string a = 建文件("a.txt"), b = 建文件("子/b.log"), c = 建文件("子/孙/c.txt");
        Assert.Equal(new[] { a, b, c }, 文件目录.文件_获取目录下的所有文件(临时目录));
        Assert.Equal(new[] { a, c }, 文件目录.文件_获取目录下的所有文件(临时目录, "*.txt"));
        Assert.Equal(new[] { a, b, c }, 文件目录.文件_获取目录下的所有文件2(临时目录));
    }

    [Fact]
    public void 子目录文本()
    {
        string a = Path.Combine(临时目录, "a"), b = Path.Combine(临时目录, "b");
        Directory.CreateDirectory(a);
        Directory.CreateDirectory(b);
        建文件("c.txt");
        Assert.Equal(new[] { "", a, b }, 文件目录.目录_获取子目录(临时目录).Split("\r\n").Order());
    }

    [Fact]
    public void 搜索与判断存在()
    {
        string a = 建文件("a.txt");
        建文件("b.log");
        建文件("子/c.txt");
        Assert.Equal(new[] { a }, 文件目录.文件_文件搜索(临时目录, "*.txt"));
        Assert.True(文件目录.文件_文件是否存在(a));
        Assert.False(文件目录.文件_文件是否存在(Path.Combine(临时目录, "子")));
    }

    [Fact]
    public void 运行程序()
    {
        string 标记 = Path.Combine(临时目录, "ran");
        Assert.True(文件目录.文件_运行("/bin/true"));
        Assert.True(文件目录.文件_运行带参数("/bin/touch", 标记));
        for (int i = 0; i < 100 && !File.Exists(标记); i++)
        {
            Thread.Sleep(50);
        }
        Assert.True(File.Exists(标记));
    }

    [Fact]
    public void 缺失的目录文件和程序()
    {
        string 无 = Path.Combine(临时目录, "无");
        Assert.Empty(文件目录.文件_获取目录下的所有文件(无));
        Assert.Empty(文件目录.文件_获取目录下的所有文件(无, "*"));
        Assert.Empty(文件目录.文件_获取目录下的所有文件2(无));
        Assert.Equal("", 文件目录.文件_文件读入(无));
        Assert.False(文件目录.文件_运行(无));
        Assert.False(文件目录.文件_运行带参数(无, "x"));
    }

    [Fact]
    public void 关闭句柄()
    {
        using FileStream fs = new FileStream(Path.Combine(临时目录, "句柄.txt"), FileMode.Create, FileAccess.Write, FileShare.None, 0);
        var handle = fs.SafeFileHandle;
        文件目录.文件_关闭(handle.DangerousGetHandle());
        Assert.Throws<UnauthorizedAccessException>(() => fs.WriteByte(1)); //EBADF
        handle.SetHandleAsInvalid();
    }

    [Fact]
    public void 清空目录()
    {
        建文件("a.txt");
        建文件("子/孙/b.txt");
        new 文件目录().文件_删除(临时目录);
        Assert.True(Directory.Exists(临时目录));
        Assert.Empty(Directory.GetFileSystemEntries(临时目录));
    }

    [Fact]
    public void 移动与复制文件()
    {
        string 源 = Path.Combine(临时目录, "源"), 目标 = Path.Combine(临时目录, "目标");
        Directory.CreateDirectory(目标);
        建文件("源/a.txt");
        建文件("源/b.txt");
        文件目录.文件_移动(源, 目标, "a.txt");
        文件目录.文件_复制(源, 目标, "b.txt");
        Assert.False(File.Exists(Path.Combine(源, "a.txt")));
        Assert.True(File.Exists(Path.Combine(目标, "a.txt")));
        Assert.True(File.Exists(Path.Combine(源, "b.txt")));
        Assert.True(File.Exists(Path.Combine(目标, "b.txt")));
    }

    [Fact]
    public void 移动或复制不存在的文件()
    {
        string 源 = Path.GetDirectoryName(建文件("源/a.txt"));
        StringWriter 输出 = new StringWriter();
        Console.SetOut(输出);
        文件目录.文件_移动(源, 临时目录, "无.txt");
        文件目录.文件_复制(源, 临时目录, "无.txt");
        Assert.Equal("目标文件 无.txt 不存在\n目标文件 无.txt 不存在\n", 输出.ToString());
        Assert.Equal(new[] { 源 }, Directory.GetFileSystemEntries(临时目录));
    }

    [Fact]
    public void 创建目录()
    {
        string path = Path.Combine(临时目录, "a", "b");
        文件目录.目录_创建目录(path);
        Assert.True(Directory.Exists(path));
    }

    [Fact]
    public void 运行目录下的文件和dat目录()
    {
        string 运行目录 = 文件目录.目录_取运行目录(), dat = Path.Combine(运行目录, "dat");
        Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, 运行目录);
        文件目录.文件_文件写出("文本", @"\name.txt", Encoding.UTF8);
        Assert.True(File.Exists(Path.Combine(运行目录, "name.txt")));
        Assert.Equal("文本", 文件目录.文件_文件读入(@"\name.txt"));
        Directory.CreateDirectory(Path.Combine(dat, "甲"));
        Assert.Equal("甲", Assert.Single(文件目录.目录_取目录组(null)).Name);
        Directory.Delete(dat, true);
        File.Delete(Path.Combine(运行目录, "name.txt"));
    }

    [Theory]
    [InlineData("UTF8")]
    [InlineData("Unicode")]
    public void 按编码写出并读入(string 编码名)
    {
        Encoding encoding = 取编码(编码名);
        string path = Path.Combine(临时目录, "文本.txt"), 文本 = "中文文本\r\n第二行";
        文件目录.文件_文件写出(文本, path, encoding);
        Assert.Equal([.. encoding.GetPreamble(), .. encoding.GetBytes(文本)], File.ReadAllBytes(path));
        Assert.Equal(文本, 文件目录.文件_文件读入(path));
        Assert.Throws<DirectoryNotFoundException>(() => 文件目录.文件_文件写出(文本, Path.Combine(临时目录, "无", "a.txt"), encoding));
    }

    [Theory]
    [InlineData(new byte[] { 0xEF, 0xBB, 0xBF, 0x41 }, "UTF8")]
    [InlineData(new byte[] { 0xFF, 0xFE, 0x41, 0x00 }, "Unicode")]
    [InlineData(new byte[] { 0xFE, 0xFF, 0x00, 0x41 }, "BigEndianUnicode")]
    [InlineData(new byte[] { 0xE4, 0xB8, 0xAD, 0x41 }, "UTF8")]
    [InlineData(new byte[] { 0xD6, 0xD0, 0x41 }, "Default")]
    public void 判断文件编码(byte[] 内容, string 编码名)
    {
        string path = Path.Combine(临时目录, "编码.txt");
        File.WriteAllBytes(path, 内容);
        Assert.Same(取编码(编码名), EncodingType.GetType(path));
    }

    static Encoding 取编码(string 编码名)
    {
        return (Encoding)typeof(Encoding).GetProperty(编码名).GetValue(null);
    }
}
