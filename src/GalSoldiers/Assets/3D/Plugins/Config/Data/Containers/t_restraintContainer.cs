/*
 * Reads t_restraintBean records from the stream ConfLoader returns for t_restraintBean.bytes until
 * no bytes remain. Each record is stored in a list in read order and in a map by t_id, which
 * getList and getMap expose directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_restraintContainer {
    List<t_restraintBean> list = new List<t_restraintBean>();
    Dictionary<int, t_restraintBean> map = new Dictionary<int, t_restraintBean>();
public List<t_restraintBean> getList() {
        return this.list;
    }

public Dictionary<int, t_restraintBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_restraintBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_restraintBean dataBean = new t_restraintBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A repeated t_id throws here and ends the loop through the catch.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            // On a missing stream the method only logs, leaving the list and map empty after the
            // earlier Clear calls.
            Logger.err("找不到配置数据：" + typeof(t_restraintBean).Name + ".bytes");
        }

    }

}
}
