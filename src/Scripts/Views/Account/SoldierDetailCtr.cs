/*
 * Resolves which soldier config the soldier detail screen shows. The id is kept in a lazily
 * created model, and getBeanbyCid turns it into a t_soldierBean through BeanFactory.
 */
using Message;
using Data.Beans;

public class SoldierDetailCtr : Controller<SoldierDetailCtr>
{
    public SoldierDetailView view;

    private SoldierDetailModel _model;

    #region 对外提供的方法
    public SoldierDetailCtr()
    {

    }


    public override void initService()
    {
        base.initService();
    }
    /*数据接口*/
    public SoldierDetailModel Model
    {
        get
        {
            if (_model == null)
            {
                _model = new SoldierDetailModel();
            }
            return _model;
        }
        set { _model = value; }
    }

    public t_soldierBean getBeanbyCid()
    {
        t_soldierBean bean = null;
        // A soldierCid of zero or below counts as unset and returns null without querying
        // BeanFactory, so the view hides its data panel.
        if (Model.soldierCid > 0)
        {
            bean = BeanFactory.getSoldierBean(Model.soldierCid);
        }
        return bean;
    }

    #endregion
}
