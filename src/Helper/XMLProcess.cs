/*
 * Reads and writes three small XML file layouts. The first is a column selection file rooted at
 * SelectColumn, with Selected and Unselected entries. The second is a settings file rooted at
 * Config, with BaseConfig, LRankConfig, RRankConfig and HighConfig entries. The third is a
 * negative keyword file rooted at NoWordsSets. Each writer builds a document from the caller's
 * data, creates the target folder if it is missing and saves over the file. The matching reader
 * clears the caller's collections and refills them by element name, so a writer and its reader
 * must use the same element names. Most loaders set XmlResolver to null, so external resources
 * named in a file are not resolved while it loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using TelteTor.SystemSetting;
using System.Collections.Generic;

namespace TelteTor.Helper
{
	
	/// <summary>
	/// No fields are kept, so the static methods and the two instance readers depend only on their
	/// arguments and the files.
	/// </summary>
	public class XMLProcess
	{

        /// <summary>
        /// 导入列链接到XMLDocument
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static XmlDocument XMLLoad(string strPath)
        {
            // Returns null instead of throwing when the file does not exist, so callers must check
            // the result, as ReadAllChildallValue does.
            XmlDocument doc = null;
            try
            {
                if (File.Exists(strPath))
                {
                    doc = new XmlDocument();
                    doc.XmlResolver = null;
                    doc.Load(strPath);
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return doc;
        }





        /// <summary>
        /// 生成XML文件
        /// </summary>
        /// <param name="xmlFilePath">文件存储位置</param>
        public static void GenerateXMLFile(string xmlFilePath, Dictionary<string, string> dColumnSelect, Dictionary<string, string> dColumnUnselect )
        {
            // Each Selected and Unselected element holds a Fieldname child with the key and a
            // Caption child with the value. All Selected elements come before all Unselected ones,
            // in dictionary enumeration order. GetNode reads this layout back.
            try
            {
                XmlDocument doc = new XmlDocument();
                //创建根节点 
                XmlElement root = doc.CreateElement("SelectColumn");
                doc.AppendChild(root);
                // 创建selectednode元素 

                foreach (KeyValuePair<string, string> kvp in dColumnSelect)
                {
                    XmlElement selectednode = doc.CreateElement("Selected");
                    root.AppendChild(selectednode);
                    // 创建Node节点 
                    XmlElement fieldname = doc.CreateElement("Fieldname");
                    fieldname.InnerText = kvp.Key;
                    selectednode.AppendChild(fieldname);

                    XmlElement caption = doc.CreateElement("Caption");
                    caption.InnerText = kvp.Value;
                    selectednode.AppendChild(caption);
                }

                foreach (KeyValuePair<string, string> ku in dColumnUnselect)
                {
                    XmlElement unselectednode = doc.CreateElement("Unselected");
                    root.AppendChild(unselectednode);
                    // 创建Node节点 
                    XmlElement fieldname = doc.CreateElement("Fieldname");
                    fieldname.InnerText = ku.Key;
                    unselectednode.AppendChild(fieldname);

                    XmlElement caption = doc.CreateElement("Caption");
                    caption.InnerText = ku.Value;
                    unselectednode.AppendChild(caption);
                }
                

                // 文件如果不存在，则创建文件夹
                FileInfo fi = new FileInfo(xmlFilePath);
                // Creating the folder first lets Save write to a path whose folder is new. Save
                // replaces an existing file.
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }

                //  保存创建好的XML文档 
                doc.Save(xmlFilePath);
                
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }



        /// <summary>
        /// 生成XML配置文件
        /// </summary>
        /// <param name="xmlFilePath">文件存储位置</param>
        public static void GenerateXMLConfigFile(string xmlFilePath, Dictionary<string, string> dBaseConfig, Dictionary<string, string> dLRankConfig, Dictionary<string, string> dRRankConfig, Dictionary<string, string> dHighConfig)
        {
            // Each dictionary entry becomes a section element, named by which dictionary it came
            // from, that holds a Key child and a Value child. The sections are written in the
            // order Base, LRank, RRank, High, and GetConfigNode reads this layout back.
            try
            {
                XmlDocument doc = new XmlDocument();
                //创建根节点 
                XmlElement root = doc.CreateElement("Config");
                doc.AppendChild(root);
                // 创建selectednode元素 

                foreach (KeyValuePair<string, string> kvp in dBaseConfig)
                {
                    XmlElement selectednode = doc.CreateElement("BaseConfig");
                    root.AppendChild(selectednode);
                    // 创建Node节点 
                    XmlElement fieldname = doc.CreateElement("Key");
                    fieldname.InnerText = kvp.Key;
                    selectednode.AppendChild(fieldname);

                    XmlElement caption = doc.CreateElement("Value");
                    caption.InnerText = kvp.Value;
                    selectednode.AppendChild(caption);
                }

                foreach (KeyValuePair<string, string> kvp in dLRankConfig)
                {
                    XmlElement selectednode = doc.CreateElement("LRankConfig");
                    root.AppendChild(selectednode);
                    // 创建Node节点 
                    XmlElement fieldname = doc.CreateElement("Key");
                    fieldname.InnerText = kvp.Key;
                    selectednode.AppendChild(fieldname);

                    XmlElement caption = doc.CreateElement("Value");
                    caption.InnerText = kvp.Value;
                    selectednode.AppendChild(caption);
                }

                foreach (KeyValuePair<string, string> kvp in dRRankConfig)
                {
                    XmlElement selectednode = doc.CreateElement("RRankConfig");
                    root.AppendChild(selectednode);
                    // 创建Node节点 
                    XmlElement fieldname = doc.CreateElement("Key");
                    fieldname.InnerText = kvp.Key;
                    selectednode.AppendChild(fieldname);

                    XmlElement caption = doc.CreateElement("Value");
                    caption.InnerText = kvp.Value;
                    selectednode.AppendChild(caption);
                }

                foreach (KeyValuePair<string, string> kvp in dHighConfig)
                {
                    XmlElement selectednode = doc.CreateElement("HighConfig");
                    root.AppendChild(selectednode);
                    // 创建Node节点 
                    XmlElement fieldname = doc.CreateElement("Key");
                    fieldname.InnerText = kvp.Key;
                    selectednode.AppendChild(fieldname);

                    XmlElement caption = doc.CreateElement("Value");
                    caption.InnerText = kvp.Value;
                    selectednode.AppendChild(caption);
                }


                // 文件如果不存在，则创建文件夹
                FileInfo fi = new FileInfo(xmlFilePath);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }

                //  保存创建好的XML文档 
                doc.Save(xmlFilePath);

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }



        /// <summary>
        /// 读取节点中的所有子节点的值->类型为string[],专用于负面关键词
        /// </summary>
        /// <param name="node"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public string[] ReadAllChildallValue(string node, string path)
        {
            // A missing file gives an empty array. Otherwise the result has one string per child
            // of the matched node, holding that child's InnerText. For example, children with text
            // "a" and "b" give {"a","b"}.
            int n = 0;
            string[] strs = new string[]{};
            XmlDocument doc = XMLLoad(path);
            if (doc == null)
            {
                return strs;
            }
            // node is an XPath expression evaluated from the document root.
            XmlNode root = doc.SelectSingleNode(node);
            XmlNodeList xnl = root.ChildNodes;
            if (xnl.Count > 0)
            {
                strs=new string[xnl.Count];
                // Each child is cast to XmlElement, so the matched node is expected to hold only
                // element children.
                foreach (XmlElement xe in xnl)
                {
                    strs[n] = xe.InnerText;
                    n++;
                }
            }
            return strs;
        }


        /// <summary>
        /// 读取节点中所有子节点
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public XmlNodeList ReadAllChild(string node, string path)
        {

            XmlDocument doc = XMLLoad(path);
            // Returns the child list of the first node matched by the XPath in node.
            XmlNode root = doc.SelectSingleNode(node);
            return root.ChildNodes;
        }


        /// <summary>
        /// 将Xml读入DataSet
        /// </summary>
        /// <param name="strXmlPath"></param>
        /// <returns></returns>
        public static DataSet GetDataSetByXml(string strXmlPath)
        {
            try
            {
                DataSet ds = new DataSet();
                // ReadXml builds the tables from the file's own structure. A read that produces no
                // tables returns null instead of an empty DataSet.
                ds.ReadXml(strXmlPath);
                if (ds.Tables.Count > 0)
                {
                    return ds;
                }                    
                 
                return null;
            }
            catch (Exception exp)
            {

                throw exp;
            }
        }


        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="dColumnSelect"></param>
        /// <param name="dColumnUnselect"></param>
        public static void GetNode(string strPath, ref Dictionary<string, string> dColumnSelect, ref Dictionary<string, string> dColumnUnselect)
        {
            // Both dictionaries are emptied first. A missing file or a missing SelectColumn root
            // therefore leaves them empty, because an unloaded document has no root to select.
            dColumnUnselect.Clear();
            dColumnSelect.Clear();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                if (File.Exists(strPath))
                {
                    doc.Load(strPath);
                }

                XmlNode root = doc.SelectSingleNode("SelectColumn");
                if (root == null)
                {
                    return;
                }
                XmlNodeList xnl = root.ChildNodes;
                
                foreach (XmlNode xn in xnl)
                {
                    // key is reset for each entry element. A pair is added when Caption is
                    // reached, using the latest Fieldname, so Fieldname must come before Caption.
                    // A Caption with no Fieldname before it is added under the key "".
                    string key = "";
                    string value = "";
                    
                    // Child nodes with any other name, such as comments, are skipped, so the casts
                    // below only see elements.
                    if (xn.Name == "Selected")
                    {

                        XmlElement xe = (XmlElement)xn;
                        XmlNodeList xnl0 = xe.ChildNodes;
                        foreach (XmlNode xn1 in xnl0)
                        {
                            if (xn1.Name == "Fieldname")
                            {
                                key = xn1.InnerText;
                            }
                            if (xn1.Name == "Caption")
                            {
                                value = xn1.InnerText;                                
                                // Dictionary.Add throws on a duplicate Fieldname, and the
                                // exception leaves this method with the dictionaries partly
                                // filled.
                                dColumnSelect.Add(key, value);
                            }
                        }
                    }
                    else if (xn.Name == "Unselected")
                    {
                        XmlElement xe2 = (XmlElement)xn;
                        XmlNodeList xnl2 = xe2.ChildNodes;
                        foreach (XmlNode xn3 in xnl2)
                        {
                            if (xn3.Name == "Fieldname")
                            {
                                key = xn3.InnerText;
                            }
                            if (xn3.Name == "Caption")
                            {
                                value = xn3.InnerText;

                                dColumnUnselect.Add(key, value);
                            }
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        /// <summary>
        /// 读取Config
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="dBaseConfig"></param>
        /// <param name="dLRankConfig"></param>
        /// <param name="dRRankConfig"></param>
        /// <param name="dHighConfig"></param>
        public static void GetConfigNode(string strPath, ref Dictionary<string, string> dBaseConfig, ref Dictionary<string, string> dLRankConfig, ref Dictionary<string, string> dRRankConfig, ref Dictionary<string, string> dHighConfig)
        {
            // Clearing before reading means a missing file or a missing Config root returns all
            // four dictionaries empty.
            dBaseConfig.Clear();
            dLRankConfig.Clear();
            dRRankConfig.Clear();
            dHighConfig.Clear();

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                if (File.Exists(strPath))
                {
                    doc.Load(strPath);
                }

                XmlNode root = doc.SelectSingleNode("Config");
                if (root == null)
                {
                    return;
                }
                XmlNodeList xnl = root.ChildNodes;

                foreach (XmlNode xn in xnl)
                {
                    // The same pairing rule applies here: an entry is added when Value is met,
                    // using the last Key seen in that section element.
                    string key = "";
                    string value = "";

                    if (xn.Name == "BaseConfig")
                    {

                        XmlElement xe = (XmlElement)xn;
                        XmlNodeList xnl0 = xe.ChildNodes;
                        foreach (XmlNode xn1 in xnl0)
                        {
                            if (xn1.Name == "Key")
                            {
                                key = xn1.InnerText;
                            }
                            if (xn1.Name == "Value")
                            {
                                value = xn1.InnerText;
                                
                                // A duplicate key within one section throws from Add. The same key
                                // may appear in different sections, because each section has its
                                // own dictionary.
                                dBaseConfig.Add(key, value);
                            }
                        }
                    }
                    else if (xn.Name == "LRankConfig")
                    {
                        XmlElement xe2 = (XmlElement)xn;
                        XmlNodeList xnl2 = xe2.ChildNodes;
                        foreach (XmlNode xn3 in xnl2)
                        {
                            if (xn3.Name == "Key")
                            {
                                key = xn3.InnerText;
                            }
                            if (xn3.Name == "Value")
                            {
                                value = xn3.InnerText;

                                dLRankConfig.Add(key, value);
                            }
                        }
                    }
                    else if (xn.Name == "RRankConfig")
                    {
                        XmlElement xe2 = (XmlElement)xn;
                        XmlNodeList xnl2 = xe2.ChildNodes;
                        foreach (XmlNode xn3 in xnl2)
                        {
                            if (xn3.Name == "Key")
                            {
                                key = xn3.InnerText;
                            }
                            if (xn3.Name == "Value")
                            {
                                value = xn3.InnerText;

                                dRRankConfig.Add(key, value);
                            }
                        }
                    }
                    else if (xn.Name == "HighConfig")
                    {
                        XmlElement xe2 = (XmlElement)xn;
                        XmlNodeList xnl2 = xe2.ChildNodes;
                        foreach (XmlNode xn3 in xnl2)
                        {
                            if (xn3.Name == "Key")
                            {
                                key = xn3.InnerText;
                            }
                            if (xn3.Name == "Value")
                            {
                                value = xn3.InnerText;

                                dHighConfig.Add(key, value);
                            }
                        }
                    }
                }

            }
            catch (Exception exp)
            {
                throw exp;
            }
        }




        /// <summary>
        /// 读取负面关键词XML格式生成方式
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <param name="m_NoWordsSetting"></param>
        public static void ReadNWsXML(string xmlFilePath, ref NoWordsSetting m_NoWordsSetting)
        {
            // The ref parameter lets the caller receive a new setting object when it passes null.
            if (m_NoWordsSetting == null)
            {
                m_NoWordsSetting = new NoWordsSetting();
            }
            try
            {
                DataTable dtNoWordsList = new DataTable(); 
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlFilePath);
                // Only a top-level element named NoWordsSets is read. Any other root leaves the
                // setting unchanged.
                foreach(XmlNode originalNode in doc.ChildNodes)    
                {    
                    if (originalNode.Name == "NoWordsSets")  
                    {    
                        foreach(XmlNode childNode in originalNode.ChildNodes)    
                        {
                            if(childNode.Name =="AppNWSet")   
                            {    
                                foreach(XmlNode dataNode in childNode.ChildNodes)    
                                {
                                   bool b =true;
                                   // TryParse sets b to false when the text is not a boolean, so
                                   // the initial true does not survive a failed parse. "True"
                                   // gives true and "yes" gives false. If there are several
                                   // children, the last one decides.
                                   Boolean.TryParse(dataNode.InnerText.ToString(),out b);
                                   m_NoWordsSetting.IsAppNWSet = b;    
                                }   
                            }    
        //遍历节点的值  
                            if(childNode.Name =="KeyWords")   
                            {    
                                foreach(XmlNode dataNode in childNode.ChildNodes)    
                                {
                                   // Words are appended to the existing list, so repeated reads
                                   // into the same object add to its words rather than replacing
                                   // them.
                                   m_NoWordsSetting.NoWordsList.Add(dataNode.InnerText.ToString());
                                }   
                            }    
                        }    
                    }    
                }
            }
            catch
            {
                // Any failure, such as a missing file or malformed XML, resets the setting to
                // IsAppNWSet true with a new empty list, and discards words added before the
                // failure.
                m_NoWordsSetting.IsAppNWSet = true;
                m_NoWordsSetting.NoWordsList = new List<string>(); 
            }
           
        }


        /// <summary>
        /// Writes the layout that ReadNWsXML reads: an AppNWSet element holding IsAppNWSet, then a
        /// KeyWords element holding one Words element per list item, in list order.
        /// </summary>
        public static void CreateNWsXML(string xmlFilePath, NoWordsSetting m_NoWordsSetting)
        {
            
            try
            {
                XmlDocument doc = new XmlDocument();
                //创建根节点 
                XmlElement root = doc.CreateElement("NoWordsSets");
                doc.AppendChild(root);

                XmlElement selectednode = doc.CreateElement("AppNWSet");
                root.AppendChild(selectednode);
                XmlElement fieldname = doc.CreateElement("IsAppNWSet");
                // bool.ToString gives "True" or "False", which Boolean.TryParse accepts when the
                // file is read back.
                fieldname.InnerText = m_NoWordsSetting.IsAppNWSet.ToString();
                selectednode.AppendChild(fieldname);

                XmlElement node = doc.CreateElement("KeyWords");
                root.AppendChild(node);

                for (int i = 0; i < m_NoWordsSetting.NoWordsList.Count; i++)
                {                                        
                    XmlElement words_node = doc.CreateElement("Words");
                    words_node.InnerText = m_NoWordsSetting.NoWordsList[i].ToString();
                    node.AppendChild(words_node);
                }
         
                // 文件如果不存在，则创建文件夹
                FileInfo fi = new FileInfo(xmlFilePath);
                if (!fi.Directory.Exists)
                {
                    fi.Directory.Create();
                }

                //  保存创建好的XML文档 
                doc.Save(xmlFilePath);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


	}
}
