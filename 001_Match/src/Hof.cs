/*
 * Builds a fixed hall-of-fame category tree in Init and answers queries on it by path of child
 * indices. The root level has three categories, each with an empty item list. The category at
 * index 0 gets two subcategories, each with four hardcoded items. Queries pass paths straight to
 * CategoryTree and wrap list results in HofCategoryList. Destroy drops the tree, so Init must run
 * again before any further query.
 */
using System.Collections.Generic;

public class Hof : IMission
{
    private CategoryTree<HofCategory> categoryTree;

    public void Init()
    {
        categoryTree = new CategoryTree<HofCategory>();

        List<HofCategory> categoryList;

        categoryList = new List<HofCategory>();

        categoryList.Add(new HofCategory("마이클럽"));
        categoryList.Add(new HofCategory("리그모드"));
        categoryList.Add(new HofCategory("도전모드"));
        // An empty path adds the categories at root level.
        categoryTree.CreateCategories(categoryList, new int[0]);


        categoryList = new List<HofCategory>();
        HofItemList itemList;

        itemList = new HofItemList();
        itemList.Add(new HofItem("액션 플레이", "안타", 12314241));
        itemList.Add(new HofItem("액션 플레이", "홈런", 32515125));
        itemList.Add(new HofItem("액션 플레이", "도루", 2323));
        itemList.Add(new HofItem("액션 플레이", "타점", 1));
        categoryList.Add(new HofCategory("액션 플레이", itemList));
        categoryTree.CreateCategories(categoryList, new int[]{0});

        // Reusing the list is allowed because CreateCategories copies each value into a new tree
        // node and does not keep the list.
        categoryList.Clear();

        itemList = new HofItemList();
        itemList.Add(new HofItem("하이라이트 플레이", "안타", 424));
        itemList.Add(new HofItem("하이라이트 플레이", "홈런", 53));
        itemList.Add(new HofItem("하이라이트 플레이", "도루", 4124));
        itemList.Add(new HofItem("하이라이트 플레이", "타점", 3332));
        categoryList.Add(new HofCategory("하이라이트 플레이", itemList));
        // Appended after the previous subcategory, so this one sits at path {0,1}.
        categoryTree.CreateCategories(categoryList, new int[]{0});
    }

    /// <summary>
    /// Same result as GetSubCategories called with no indices.
    /// </summary>
    public HofCategoryList GetRootCategories()
    {
        HofCategoryList resultList = new HofCategoryList(categoryTree.GetSubCategories());
        return resultList;
    }

    public HofCategoryList GetSubCategories(params int[] indices)
    {
        HofCategoryList resultList = new HofCategoryList(categoryTree.GetSubCategories(indices));

        return resultList;
    }

    public HofCategory GetCategory(params int[] indices)
    {
        return categoryTree.GetCategory(indices);
    }

    /// <summary>
    /// Gathers the node's own items plus the items of its direct children only, not grandchildren.
    /// Path {0} gives 0 own items plus 4 + 4 from its two children, 8 in all. An empty path gives
    /// 0, because the root has no value and the three root categories have empty lists.
    /// </summary>
    public HofItemList GetItemsIncludeSubCategories(params int[] indices)
    {
        HofItemList itemList = new HofItemList();

        HofCategory myCategory = categoryTree.GetCategory(indices);
        List<HofCategory> subCategories = categoryTree.GetSubCategories(indices);

        if (myCategory != null)
            itemList.list.AddRange(myCategory.itemList.list);


        for(int i = 0; i < subCategories.Count; ++i)
        {
            if(subCategories[i] != null)
                itemList.list.AddRange(subCategories[i].itemList.list);
        }

        return itemList;
    }

    public void Destroy()
    {
        categoryTree = null;
    }
}
