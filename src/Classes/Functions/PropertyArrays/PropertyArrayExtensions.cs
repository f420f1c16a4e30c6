/*
 * Builds property arrays from indexed keywords and rebuilds their values from the trace tree: Add
 * files each NAME[n] address under an array, and ToString gathers one byte per address from the
 * checked parameters, transforms it and lets the array format the buffer.
 */
using System;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.Generic;
using ElveBex.Classes.StringWriters.Helpers;
using ElveBex.Classes.TraceFunctions;
using ElveBex.Components.TraceEditor;

namespace ElveBex.Classes.Functions.PropertyArrays {

    public static class PropertyArrayExtensions {

        public static int Add(this PropertyArrayList propertyArrays, string keyword, uint[] block, uint address, byte[] mask, int length) {
            int index;
            // Only single-byte properties with a single-byte mask take part; anything else returns
            // -1.
            if (length != 1 || mask.Length != 1) return -1;
            if (keyword[keyword.Length - 1] != ']') return -1;
            // For "TEILENUMMER[3]" the base is "TEILENUMMER" and the index 3.
            var match = new Regex(@"^(?<keywordbase>.+?)\[(?<index>[0-9]+?)\]$").Match(keyword);
            string keywordBase;
            if (!match.Success || string.IsNullOrEmpty(keywordBase = match.Groups["keywordbase"].Value) || !int.TryParse(match.Groups["index"].Value, out index)) return -1;
            {
                PropertyArrayListItem propertyArray = null;
                if (propertyArrays.Count > 0) propertyArray = propertyArrays.Last();
                // Only the last array is compared, so addresses of one base share an array only
                // while they arrive consecutively; a base without a matching class returns -1.
                if (propertyArray == null || propertyArray.Name != keywordBase) propertyArray = propertyArrays.Add(keywordBase);
                if (propertyArray == null) return -1;
                propertyArray.Add(block, address, mask, index);
                return index;
            }
        }

        public static string PropertyArrayToString(this FunctionListItem function) {
            var trace = function as TraceFunctionListItemProperty;
            if (trace == null) return null;
            if (trace.ArrayIndex < 0) return null;
            var treeView = trace.TreeView;
            if (treeView == null) return null;
            var propertyArray = treeView.PropertyArrayList?.Get(trace.Block, trace.Address, trace.Mask);
            if (propertyArray == null) return null;
            return ToString(propertyArray, treeView.Nodes);
        }

        public static string ToString(this PropertyArrayListItem propertyArray, TraceTreeNodeCollection nodes) {
            if (propertyArray == null) return null;
            if (nodes == null) return null;
            var nodeList = nodes.Cast<TraceFunctionListItem>().ToList();
            var data = new byte[propertyArray.Length];
            foreach (var item in propertyArray) {
                // Each address needs a node with the same block, address, length 1 and single mask
                // byte, plus a checked valid parameter; otherwise the whole result is "?".
                var nodeProperty = nodeList.FirstOrDefault(f => f.Block == item.Block && f.Address == item.Address && f.Length== 1 && f is TraceFunctionListItemProperty property && property.Mask.Length == 1 && property.Mask[0] == item.Mask) as TraceFunctionListItemProperty;
                if (nodeProperty == null) return "?";
                var nodeParam = nodeProperty.Nodes.Cast<TraceParameterListItem>().FirstOrDefault(p => p.Checked && p.IsValid);
                if (nodeParam == null) return "?";
                IEnumerable<byte[]> rules;
                // Index is 1-based; if that slot is already nonzero the first operation is skipped
                // and the new byte is added to it with byte wrap-around.
                if (data[item.Index - 1] > 0) rules = nodeProperty.Operations.Skip(1);
                else rules = nodeProperty.Operations;
                byte value = nodeParam.Data[0];
                if (nodeProperty.Unit == 'b' || nodeProperty.Unit == 'd') value += 48;
                // 33 inverts the bits, 43 subtracts the second byte, 45 adds it, 62 shifts left by
                // it; data 5 with unit 'd' becomes 53, and a single rule 45,2 then gives 55.
                foreach (var rule in rules) {
                    if (rule[0] == 33) {
                        value = (byte)(~value);
                    } else if (rule[0] == 43) {
                        value -= rule[1];
                    } else if (rule[0] == 45) {
                        value += rule[1];
                    } else if (rule[0] == 62) {
                        value <<= rule[1];
                    }
                }
                data[item.Index - 1] = (byte)(data[item.Index - 1] + value);
            }
            return propertyArray.GetValue(data);
        }

    }

}
