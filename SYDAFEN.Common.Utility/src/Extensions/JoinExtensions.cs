/*
 * Outer-join helpers built on GroupJoin, each passing a left and right item, or default for the
 * missing side, to selector. The plain joins use SingleOrDefault, so each item may match at most
 * one item on the other side and more than one throws InvalidOperationException; the Many variants
 * yield one result per matching pair. Full joins union the left and right results, relying on
 * TResult equality to drop pairs found by both.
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
            var l = left.LeftOuterJoin(right, leftId, rightId, selector);
            var r = left.RightOuterJoin(right, leftId, rightId, selector);
            // Example: left keys [1, 2] and right keys [2, 3] give (1, default), (2, 2) and (2,
            // 2), (default, 3); the union yields three results only if the two (2, 2) results
            // compare equal, as value-equal types do.
            return l.Union(r);
        }

        public static IEnumerable<TResult> FullOuterManyJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            var l = left.LeftOuterManyJoin(right, leftId, rightId, selector);
            var r = left.RightOuterManyJoin(right, leftId, rightId, selector);
            return l.Union(r);
        }

        public static IEnumerable<TResult> LeftOuterJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            return left.GroupJoin(right, leftId, rightId, (leftItem, rightItems) => selector(leftItem, rightItems.SingleOrDefault()));
        }

        public static IEnumerable<TResult> LeftOuterManyJoin<TOuter, TRight, TKey, TResult>(this IEnumerable<TOuter> left, IEnumerable<TRight> inner, Func<TOuter, TKey> leftId, Func<TRight, TKey> rightId, Func<TOuter, TRight, TResult> selector)
        {
            var join = left.GroupJoin(inner, leftId, rightId, (leftItem, rightItems) => new { leftItem, rightItems });
            // DefaultIfEmpty turns an empty group into one default right item, so unmatched left
            // items still produce a result.
            return join.SelectMany(selected => selected.rightItems.DefaultIfEmpty(), (leftItem, rightItem) => selector(leftItem.leftItem, rightItem));
        }

        public static IEnumerable<TResult> RightOuterJoin<TLeft, TRight, TKey, TResult>(this IEnumerable<TLeft> left, IEnumerable<TRight> right, Func<TLeft, TKey> leftId, Func<TRight, TKey> rightId, Func<TLeft, TRight, TResult> selector)
        {
            return right.GroupJoin(left, rightId, leftId, (rightItem, leftItems) => selector(leftItems.SingleOrDefault(), rightItem));
        }

        public static IEnumerable<TResult> RightOuterManyJoin<TOuter, TRight, TKey, TResult>(this IEnumerable<TOuter> left, IEnumerable<TRight> right, Func<TOuter, TKey> leftId, Func<TRight, TKey> rightId, Func<TOuter, TRight, TResult> selector)
        {
            var join = right.GroupJoin(left, rightId, leftId, (rightItem, leftItems) => new { rightItem, leftItems });
            return join.SelectMany(selected => selected.leftItems.DefaultIfEmpty(), (rightItem, leftItem) => selector(leftItem, rightItem.rightItem));
        }
    }
}
