/*
 * Reads t_player_filterBean records from a binary config stream and stores them twice over: a list
 * keeping file order and a dictionary for lookup by t_id. Both are filled only by loadDataFromBin
 * and handed out by reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_player_filterContainer {
    List<t_player_filterBean> list = new List<t_player_filterBean>();
    Dictionary<int, t_player_filterBean> map = new Dictionary<int, t_player_filterBean>();
public List<t_player_filterBean> getList() {
        return this.list;
    }

public Dictionary<int, t_player_filterBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_player_filterBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_player_filterBean dataBean = new t_player_filterBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    // A second record with the same t_id throws here. The catch logs it, so
                    // loading ends early without the exception reaching the caller.
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_player_filterBean).Name + ".bytes");
        }

    }

}
}
