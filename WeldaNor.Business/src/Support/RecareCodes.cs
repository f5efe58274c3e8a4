/*
 * Keeps lists of procedure codes, keywords and excluded phrases as public static fields shared by
 * the whole process. UpdateRecareCodes extends Keywords from a comma-separated string, so the
 * list's contents depend on how often it was called and with what input.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WeldaNor.Business.Support
{
    public static class RecareCodes
    {
        /// <summary>
        /// Codes are stored exactly as written, in several prefix forms; nothing here changes this
        /// list.
        /// </summary>
        public static List<string> Codes = new List<string>() {
                                                "D1110",
                                                "D1120",
                                                "D4910",
                                                "D4346",
                                                "01110",
                                                "01120",
                                                "04910",
                                                "04346",
                                                "11101",
                                                "11107",
                                                "D11101",
                                                "D11107"
            };
        public static List<string> Keywords = new List<string>() {
                                    "recall",
                                    "periodic",
                                    "hyg",
                                    "ccc",
                                    "cccx",
                                    "pcc",
                                    "pccx",
                                    "apm",
                                    "spmx",
                                    "apa",
                                    "accx",
                                    "xxccp",
                                    "xxcca",
                                    "permaint",
                                    "px",
                                    "pro",
                                    "recare",
                                    "cleaning",
                                    "cc" };

        /// <summary>
        /// UpdateRecareCodes adds only to Keywords, so these two phrases stay fixed.
        /// </summary>
        public static List<string> ExcludedKeywords = new List<string>() {
                                        "perio scaling",
                                        "perio srp"};

        public static void UpdateRecareCodes(string keywords)
        {
            // Null, empty or whitespace-only input leaves the list unchanged.
            if (!string.IsNullOrWhiteSpace(keywords))
            {
                var list = keywords.Split(',');
                // Each entry is trimmed and lower-cased, so "Recall, PX2" adds "recall" and "px2";
                // entries already in the list are added again rather than skipped.
                Keywords.AddRange(list.Select(s => s.Trim().ToLower()));
            }
        }
    }
}
