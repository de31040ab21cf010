using System;
using System.IO.Compression;
using System.Security.Cryptography;

class Opt {
    public string Key, Title, Desc;
    public string[] Labels;
    public string[] Values;
    public bool Quote;
    public int Index, Initial, Default;
    public bool InFile;
    public bool Bool { get { return Values.Length == 2 && Values[0] == "false"; } }
}

class Bind {
    public string Key, Label, Default;
    public string Value;
    public bool InFile;
}
