/*
 * Splits a string array into fixed-size pages through one lazily created shared instance, so every
 * caller shares the same paging state. Init sets the page size and goes back to page one.
 * UpdateAllProps loads the data and recomputes the page count. GetPropsByPage, NextPage and
 * PrePage return one page's slice and record it as the current page.
 */
using System.Collections.Generic;
using UnityEngine;


public class DataPageTool                           
{
    private static DataPageTool _instance;
    public static DataPageTool instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new DataPageTool();
            }
            return _instance;
        }
    }
    //每页显示条目数
    private int _perPageCount = 10;
    public int perPageCount { get { return _perPageCount; } }

    //所有条目总数
    private int _totalCount = 12;
    public int totalCount { get { return _totalCount; } }

    //当前页
    private int _currentPage = 1;
    public int currentPage { get { return _currentPage; } }

    //最大页数
    private int _maxPage = 10;
    public int maxPage { get { return _maxPage; } }

    //存放数据
    private List<string> _propList;

    /// <summary>
    /// perPage must be above zero, because UpdateAllProps divides by it.
    /// </summary>
    public void Init(int perPage)
    {
        _propList = new List<string>();
        _perPageCount = perPage;
        _currentPage = 1;
    }

    //设置需要分页的数据
    public void UpdateAllProps(string[] array)
    {
        if (_propList == null)
        {
            Debug.LogError("_propList is null");
            _propList = new List<string>();
        }

        _propList.Clear();

        _propList.AddRange(array);
        _totalCount = _propList.Count;
        // Page count rounds up, and an empty list still gives one page. Example: 25 items at 10
        // per page gives 25/10+1 = 3 pages, while 20 items gives 2.
        if (_totalCount % _perPageCount == 0 && _totalCount > 0)
        {
            _maxPage = _totalCount / _perPageCount;
        }
        else
        {
            _maxPage = _totalCount / _perPageCount + 1;
        }
    }

    //根据页码（>0）获取数据

    public string[] GetPropsByPage(int page)
    {
        if (page < 1 || page > _maxPage)
        {
            Debug.LogError("get value Error!!!");
            return null;
        }
        var array = new List<string>();
        _currentPage = page;
        // When all items fit on one page, the whole list is returned.
        if (_totalCount <= _perPageCount)
        {
            return _propList.ToArray();
        }
        int startIndex = (_currentPage - 1) * _perPageCount;
        int index = _perPageCount;
        var restValueCount = _totalCount - startIndex;
        // Trims the last page. Example: 25 items, page 3 gives startIndex 20 and restValueCount 5,
        // so 5 items are returned.
        if (_currentPage == maxPage && restValueCount < index)
        {
            index = restValueCount;
        }

        for (int i = 0; i < index; i++)
        {
            array.Add(_propList[i + startIndex]);
        }

        return array.ToArray();
    }

    //获取下一页（当前页>0并且<pagemax）
    public string[] NextPage()
    {
        // On the last page the current page is returned again instead of advancing.
        if (_currentPage < _maxPage)
        {
            _currentPage++;
            return GetPropsByPage(_currentPage);
        }
        return GetPropsByPage(_currentPage);
    }

    //获取上一页（当前页<pagemax 并且>1）
    public string[] PrePage()
    {
        if (_currentPage > 1)
        {
            _currentPage--;
            return GetPropsByPage(_currentPage);
        }
        return GetPropsByPage(_currentPage);
    }

    /// <summary>
    /// Resets the counters to their defaults and empties the list, but keeps the list object.
    /// </summary>
    public void Clear()
    {
        _perPageCount = 10;
        _currentPage = 1;
        _maxPage = 1;
        _totalCount = 0;
        if (_propList != null)
        {
            _propList.Clear();
        }
    }
}
