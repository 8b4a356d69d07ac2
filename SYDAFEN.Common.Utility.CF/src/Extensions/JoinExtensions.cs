/*
 * Outer-join operators built on GroupJoin, with one key selector per side. Each pair goes through
 * a caller selector, which receives default for the missing side. The plain variants allow at most
 * one match per key, the Many variants yield one row per match, and the full joins union a left
 * join with a right join.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SYDAFEN.Common.Utility.Extensions
{
    public static class JoinExtensions
    {
        public static IEnumerable<TResult> FullOuterJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            // With integer keys, left [1,2] and right [2,3], the left join gives (1,default),(2,2)
            // and the right join gives (2,2),(default,3). Union drops duplicates by the result's
            // default equality, so the matched pair appears once only if TResult compares by
            // value. Union also collapses identical rows within one half.
            var leftJoin = left.LeftOuterJoin(right, leftId, rightId, selector);
            var rightJoin = left.RightOuterJoin(right, leftId, rightId, selector);
            return leftJoin.Union(rightJoin);
        }

        public static IEnumerable<TResult> FullOuterManyJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            var leftJoin = left.LeftOuterManyJoin(right, leftId, rightId, selector);
            var rightJoin = left.RightOuterManyJoin(right, leftId, rightId, selector);
            return leftJoin.Union(rightJoin);
        }

        public static IEnumerable<TResult> LeftOuterJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            // SingleOrDefault throws InvalidOperationException when a left key matches more than
            // one right item. When a key matches none, the selector gets default(TRight).
            var join = left.GroupJoin(
                right, leftId, rightId,
                (leftItem, rightItems) => 
                    selector(leftItem, rightItems.SingleOrDefault()));
            return join;
        }

        public static IEnumerable<TResult> LeftOuterManyJoin<TOuter, TRight, TKey, TResult>(this IEnumerable<TOuter> left, IEnumerable<TRight> inner, Func<TOuter, TKey> leftId, Func<TRight, TKey> rightId, Func<TOuter, TRight, TResult> selector)
        {
            var join = left.GroupJoin(
                inner, leftId, rightId,
                (leftItem, rightItems) => 
                    new
                    {
                        leftItem, 
                        rightItems
                    })
                .SelectMany(
                    selected => selected.rightItems.DefaultIfEmpty(), 
                    (leftItem, rightItem) => 
                        selector(leftItem.leftItem, rightItem));
            return join;
        }

        public static IEnumerable<TResult> RightOuterJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            // Mirrors LeftOuterJoin with the sides swapped: each right item is paired with its
            // single left match or default(TLeft), in right order.
            var join = right.GroupJoin(
                left, rightId, leftId,
                (rightItem, leftItems) => 
                    selector(leftItems.SingleOrDefault(), rightItem));
            return join;
        }

        public static IEnumerable<TResult> RightOuterManyJoin<TOuter, TRight, TKey, TResult>(this IEnumerable<TOuter> left, IEnumerable<TRight> right, Func<TOuter, TKey> leftId, Func<TRight, TKey> rightId, Func<TOuter, TRight, TResult> selector)
        {
            var join = right.GroupJoin(
                left, rightId, leftId,
                (rightItem, leftItems) => 
                    new
                    {
                        rightItem, 
                        leftItems
                    })
                .SelectMany(
                    selected => 
                        selected.leftItems.DefaultIfEmpty(), 
                        (rightItem, leftItem) => 
                        selector(leftItem, rightItem.rightItem));
            return join;
        }
    }
}
