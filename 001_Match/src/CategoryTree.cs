/*
 * Builds a tree in which each node holds one category value and an ordered list of child nodes,
 * and finds a node by a path of child positions. The public constructor makes a root whose value
 * stays null; every other node is made privately when values are added beneath a path. Adding,
 * reading and listing all go through GetCategoryTree, which follows the path one index per level
 * and returns null as soon as an index has no matching child. A list of values returned to a
 * caller is newly built on each call.
 */
using System.Collections.Generic;

public class CategoryTree<TCategoryBase> where TCategoryBase : class
{
    private TCategoryBase categoryBase;
    private List<CategoryTree<TCategoryBase>> subCategoryTreeList;

    public CategoryTree()
    {
        subCategoryTreeList = new List<CategoryTree<TCategoryBase>>();
    }

    private CategoryTree(TCategoryBase categoryBase)
    {
        this.categoryBase = categoryBase;
        subCategoryTreeList = new List<CategoryTree<TCategoryBase>>();
    }

    /// <summary>
    /// Builds a new list of the direct children's values on each call, so changes a caller makes to
    /// the returned list do not change the tree.
    /// </summary>
    private List<TCategoryBase> subCategoryList
    {
        get
        {
            List<TCategoryBase> resultList = new List<TCategoryBase>();
            for( int i = 0; i < subCategoryTreeList.Count; ++i)
            {
                resultList.Add(subCategoryTreeList[i].categoryBase);
            }
            return resultList;
        }
    }

    public void AddCategory(TCategoryBase categoryBase, params int[] indices)
    {
        CategoryTree<TCategoryBase> tree = GetCategoryTree(indices);

        CategoryTree<TCategoryBase> addTree = new CategoryTree<TCategoryBase>(categoryBase);

        tree.subCategoryTreeList.Add(addTree);
    }

    /// <summary>
    /// Each value gets its own new child node, and the nodes go after any existing children. For
    /// example, two calls at path {0} that add one value each produce children at paths {0,0} and
    /// {0,1}. The caller's list itself is not kept.
    /// </summary>
    public void CreateCategories(List<TCategoryBase> categoryBaseList, params int[] indices)
    {
		
        CategoryTree<TCategoryBase> tree = GetCategoryTree(indices);
		
        List<CategoryTree<TCategoryBase>> addListGroup = new List<CategoryTree<TCategoryBase>>();

        for (int i = 0; i < categoryBaseList.Count; ++i)
        {         
            addListGroup.Add(new CategoryTree<TCategoryBase>(categoryBaseList[i]));        
        }

        tree.subCategoryTreeList.AddRange(addListGroup);    

    }

    /// <summary>
    /// Depth-first and pre-order, returning the first node whose value is the same reference; the
    /// class constraint makes == a reference comparison. A null argument matches the root first,
    /// since the root's value is null.
    /// </summary>
    public CategoryTree<TCategoryBase> FindCategoryBase(TCategoryBase categoryBase)
    {
        if (this.categoryBase == categoryBase)
            return this;

        for (int i = 0; i < subCategoryTreeList.Count; ++i)
        {
            CategoryTree<TCategoryBase> found = subCategoryTreeList[i].FindCategoryBase(categoryBase);
            if (found != null)
                return found;
        }

        return null;
    }

    /// <summary>
    /// Returns null when the path leads nowhere, and also for an empty path, because the root holds
    /// no value.
    /// </summary>
    public TCategoryBase GetCategory(params int[] indices)
    {
        CategoryTree<TCategoryBase> tree = GetCategoryTree(indices);
        
		if (tree != null)
			return tree.categoryBase;
		else
			return null;
    }


    public List<TCategoryBase> GetSubCategories(params int[] indices)
    {
        CategoryTree<TCategoryBase> tree = GetCategoryTree(indices);
        if (tree != null)
        {
            return tree.subCategoryList;
        }

        return null;
    }




    /// <summary>
    /// The loop finds the child whose position equals the first index, then recurses with the rest
    /// of the path. For example, {1,2} takes child 1, recurses with {2} to take that node's child
    /// 2, and then recurses with {}, which returns the node itself. An index that is negative or
    /// not below the child count matches no position, so the result is null.
    /// </summary>
    private CategoryTree<TCategoryBase> GetCategoryTree(params int[] indices)
    {

        int count = indices.Length;
        int countIndex = 0;

        if (indices.Length == 0)
        {
            return this;
        }


        for (int i = 0; i < subCategoryTreeList.Count; ++i)
        {
            if (i == indices[countIndex])
            {
                // Copies every index after the first one into a shorter array for the recursive
                // call.
                int[] varyingLengthArray = new int[count - 1];

                for (int j = 0; j < varyingLengthArray.Length; ++j)
                {
                    varyingLengthArray[j] = indices[j + 1];
                }

                return subCategoryTreeList[i].GetCategoryTree(varyingLengthArray);
            }
        }

        return null;
    }
}
