using System;
using System.IO;
using System.Text;
using zenretix;

//列出目录下的所有文件，再写出一行中文并读回
string 目录 = args[0];
foreach (string 文件 in 文件目录.文件_获取目录下的所有文件(目录))
{
    Console.WriteLine(文件);
}
string path = Path.Combine(目录, "示例.txt");
文件目录.文件_文件写出("你好，文件目录！", path, Encoding.UTF8);
Console.WriteLine(文件目录.文件_文件读入(path));
