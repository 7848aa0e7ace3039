/*
 * Builds a lookup table of t_platform_pay_idBean records by parsing t_platform_pay_idBean.bytes
 * record by record. The records are held in a list in read order and a dictionary keyed by t_id,
 * and loadDataFromBin resets both before each load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_platform_pay_idContainer {
    List<t_platform_pay_idBean> list = new List<t_platform_pay_idBean>();
    Dictionary<int, t_platform_pay_idBean> map = new Dictionary<int, t_platform_pay_idBean>();
public List<t_platform_pay_idBean> getList() {
        return this.list;
    }

public Dictionary<int, t_platform_pay_idBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_platform_pay_idBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_platform_pay_idBean dataBean = new t_platform_pay_idBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                Logger.err("import data error: " + ex.ToString());
            }

            // Reached on success and after a logged read error alike, because the catch above
            // swallows every Exception type.
            inputFile.Close();
            inputStream.Dispose();
        } else {
            // Without a stream nothing is read, and the collections simply stay empty.
            Logger.err("找不到配置数据：" + typeof(t_platform_pay_idBean).Name + ".bytes");
        }

    }

}
}
