namespace TelteTor.Helper
{
    /// <summary>
    /// PostDataType表示提交的继续Item中数据类型
    /// </summary>
    public enum PostDataType
    {
        //表示只是字符串类型，Post参数比较少的时候使用的是这种类型
        String,
        //表示提交的是字节流类型，当Post大数据的是，提交的是字节流数据，例如提交的图片，等等相关的文件
        Byte,
        //表示提交的是文件，是通过文件的方式提交的，把文件的绝对路径付给PostData既然可以实现
        FilePath
    }
}
