using System;

namespace TelteTor.Helper
{
    //Http返回类型
    public enum ResultType
    {
        //表示只返回字符串 只有string 才使用Result字符串
        String,
        //表示返回字符串和字节流 ResultByte 和Result 都有值
        Byte
    }
}
