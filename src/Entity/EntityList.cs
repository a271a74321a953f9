/*
 * Plain data holders with no logic: a serializable JSON reply shape with a flag, a message list
 * and a string list, and a file entry pairing a name with an index.
 */
using System;
using System.Collections.Generic;

namespace TelteTor.Entity
{
    [Serializable]
    public class JsonUpdatePrice
    {
        public string flag { get; set; }
        public List<MsgInfo> msg { get; set; }
        public List<string> data { get; set; }
    }


    //我的文件
    public class MyfileManager
    {
        string _myfiename;
        public string Myfiename
        {
            get { return _myfiename; }
            set { _myfiename = value; }
        }
        int _index;
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
    }


}
