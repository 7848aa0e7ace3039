/*
 * Looks up button configurations in one static list, either by id or by name. Both return the
 * first match in list order. GetById returns null quietly on a miss, while GetByName logs an error
 * first. The list must be assigned before either call.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BuildingButtonConfigList {

    public static List<BuildingButtonConfig> list;

    public static BuildingButtonConfig GetById(string buttonId) {
        for (int i = 0; i < list.Count; i++) {
            if (list[i].id.Equals(buttonId)) {
                return list[i];
            }

        }
        return null;
    }

    public static BuildingButtonConfig GetByName(string buttonname) {
        List<BuildingButtonConfig> result = BuildingButtonConfigList.list.Where(s => s.name == buttonname).ToList();
        if (result.Count > 0) {
            return result[0];
        }
        Debug.LogError("Can not find BuildingButtonConfig by buttonname:" + buttonname);
        return null;
    }
}

public class BuildingButtonConfig {
    public string id;
    public string name;
    public string picId;
}
