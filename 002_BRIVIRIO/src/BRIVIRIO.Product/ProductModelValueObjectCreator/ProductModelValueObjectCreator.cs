/*
 * Creates setting values for a product by full path. It pairs a SettingItemInfoTree that describes
 * each setting with a ReadOnlyTree of ICreator objects stored at the same paths. CreateObject
 * reads the setting's Type: for an enum it returns the first argument as an int, and otherwise it
 * passes the arguments to the creator at that path. GetValues and GetPathes read the info tree,
 * and ContainsKey reads the creator tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BRIVIRIO.Product
{
    public class ProductModelValueObjectCreator
    {
        public ProductModelValueObjectCreator(SettingItemInfoTree settingItemInfoTree, ReadOnlyTree creatorTree)
        {
            this.SettingItemInfoTree = settingItemInfoTree;

            this.CreatorTree = creatorTree;
        }

        private SettingItemInfoTree SettingItemInfoTree { get; set; }

        private ReadOnlyTree CreatorTree { get; set; }

        public object CreateObject(string fullPath, params object[] args)
        {
            //          個体番号    ,バトンメニュー,設定アイテム1          ,設定アイテム2
            //Eg.        0,         0,            0,                       0
            //                                    y                        n

            // 1. 設定アイテムが Enum の場合
                // 1.1 引数を確認し先頭の引数を int に変換しリターンする。
            if(((SettingItemInfo)SettingItemInfoTree.GetValue(fullPath)).Type.IsEnum)
            {
                // args must not be empty, or First throws InvalidOperationException. A boxed value
                // that cannot unbox to int, such as a long, throws InvalidCastException.
                return (int)args.First();
            }

            // 2. 設定アイテムが Enum ではない
                // 2.1 引数を ICreator の引数として ICreator.CreateObject を呼び出しリターンする。
            return GetCreatorInstance(fullPath).CreateObject(args);
        }

        public object GetValues(string fullPath)
        {
            return ((SettingItemInfo)SettingItemInfoTree.GetValue(fullPath)).Items;
        }

        public List<string> GetPathes()
        {
            return SettingItemInfoTree.GetPathes();
        }

        public bool ContainsKey(string fullPath)
        {
            return CreatorTree.ContainsKey(fullPath);
        }

        /// <summary>
        /// An unknown path throws KeyNotFoundException. A node whose creator is null makes
        /// CreateObject throw NullReferenceException when it calls through the result.
        /// </summary>
        private  ICreator GetCreatorInstance(string fullPath)
        {
            return (ICreator)CreatorTree.GetValue(fullPath);
        }
    }
}
