/*
 * Loads t_sign_inBean configuration records from a binary stream obtained by the bean type's name.
 * Each bean is held in a list in read order and in a dictionary by t_id, and loadDataFromBin must
 * be called before the getters return anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Data.Beans;

namespace Data.Containers{
public class t_sign_inContainer {
    List<t_sign_inBean> list = new List<t_sign_inBean>();
    Dictionary<int, t_sign_inBean> map = new Dictionary<int, t_sign_inBean>();
public List<t_sign_inBean> getList() {
        return this.list;
    }

public Dictionary<int, t_sign_inBean> getMap() {
        return this.map;
    }

    public void loadDataFromBin() {
        this.list.Clear();
        this.map.Clear();
        Stream inputStream = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_sign_inBean).Name + ".bytes");
        if (inputStream != null) {
            DataInputStream inputFile = new DataInputStream(inputStream);
            try {
                while (0 != inputFile.Available()) {
                    t_sign_inBean dataBean = new t_sign_inBean();
                    dataBean.LoadData(inputFile);
                    this.list.Add(dataBean);
                    this.map.Add(dataBean.t_id, dataBean);
                }
            } catch (Exception ex) {
                // Every exception is swallowed after it is logged. A failed read or a duplicate
                // t_id therefore leaves whatever beans were added before the failure, and the
                // caller sees a normal return.
                Logger.err("import data error: " + ex.ToString());
            }

            inputFile.Close();
            inputStream.Dispose();
        } else {
            Logger.err("找不到配置数据：" + typeof(t_sign_inBean).Name + ".bytes");
        }

    }

}
}
