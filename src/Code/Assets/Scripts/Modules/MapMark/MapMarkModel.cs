/*
 * Flattens server marks and cities into one row type for the mark list, and turns a row back into
 * a mark for requests. uId tells the row kinds apart: -1 comes from the default constructor, 0
 * from a city, and a mark keeps its server id. The list cell and the edit panel read these values
 * to choose which buttons to show and whether saving adds or modifies.
 */
using System.Collections.Generic;

public class MapMarkModel
{
    public int uId;
    public Message.MapMarkTypeEnum type;
    public int starId;
    public Message.Point pos;
    public string name;
    public string icon;

    public MapMarkModel()
    {
        uId = -1;
    }

    public MapMarkModel(Message.MapMark markInfo)
    {
        uId = markInfo.uId;
        type = markInfo.type;
        starId = markInfo.starId;
        pos = markInfo.pos;
        name = markInfo.name;
        icon = BeanFactory.getIconNameBeanById(25).pic;
    }

    public MapMarkModel(Message.City cityInfo)
    {
        // City rows use uId 0, which hides the modify and delete buttons in the list cell.
        uId = 0;
        type = Message.MapMarkTypeEnum.MarkTypeNormal;
        starId = cityInfo.starId;
        pos = new Message.Point();
        pos.x = cityInfo.coord.x;
        pos.y = cityInfo.coord.y;
        name = ToolsEx.getCityName(cityInfo);
        icon = BeanFactory.getIconBuildingBean(cityInfo.elementType).iconSmall;
    }

    public static List<MapMarkModel> ParseToModel(List<Message.MapMark> marklist, List<Message.City> cityList = null)
    {
        List<MapMarkModel> list = new List<MapMarkModel>();
        // Cities come first and marks follow. marklist must not be null, because it is always
        // iterated.
        if (cityList != null)
        {
            foreach (Message.City city in cityList)
            {
                MapMarkModel model = new MapMarkModel(city);
                list.Add(model);
            }
        }

        foreach (Message.MapMark mark in marklist)
        {
            MapMarkModel model = new MapMarkModel(mark);
            list.Add(model);
        }
        return list;
    }

    public Message.MapMark ParseToMark()
    {
        Message.MapMark mark = new Message.MapMark();
        mark.uId = this.uId;
        mark.type = this.type;
        mark.starId = this.starId;
        mark.pos = this.pos;
        mark.name = this.name;
        return mark;
    }
}
