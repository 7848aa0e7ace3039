/*
 * Holds the ranking model, created on first read if none was set, and the ranking view, which the
 * view assigns to itself when it loads.
 */
using Message;
using UnityEngine;

public class RankCtr : Controller<RankCtr>
{
    public RankView view;

    private RankModel _model;

    public RankModel Model
    {
        get
        {
            if (this._model == null)
            {
                this._model = new RankModel();
            }
            return this._model;
        }
        set
        {
            this._model = value;
        }
    }
}
