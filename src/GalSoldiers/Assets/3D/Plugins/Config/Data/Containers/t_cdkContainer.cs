/*
 * Builds an in-memory table of t_cdkBean rows from a binary config asset. Each record is read in
 * turn, appended to a list that keeps file order, and indexed by t_id in a dictionary. getList and
 * getMap expose those shared collections, which stay empty until loadDataFromBin runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_cdkContainer {
    List<t_cdkBean> list = new List<t_cdkBean>();
    Dictionary<int, t_cdkBean> map = new Dictionary<int, t_cdkBean>();
public List<t_cdkBean> getList() {
        return this.list;
    }

public Dictionary<int, t_cdkBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        // The type name gives the asset name, so this asks the config loader for
        // "t_cdkBean.bytes". Renaming the bean class changes the file that is looked up.
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_cdkBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_cdkBean dataBean = new t_cdkBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_cdkBean).Name + ".bytes");
        }

    }

}
}
