/*
 * Supplies fixed survey data (answer groups, individual answers, answer selection types, one new
 * answer and one new answer group) by parsing JSON text stored in private static readonly strings
 * with Json.NET. Each public property is expression-bodied, so every read parses its string again
 * and returns a new object graph; changes a caller makes to the result never reach later readers.
 * The properties have no state of their own and need no call order. The string fields are plain
 * assignments, so broken JSON does not fail when the class loads; it throws from the property that
 * parses it, on every read.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos.Mock.Store {
    /// <summary>
    /// The attribute keeps this class out of code-coverage figures. The class holds only literal
    /// data and the one-line properties that parse it. The string fields are declared after the
    /// properties, and that order is harmless. All static field initializers run when the type is
    /// initialized, which is before any property body can execute, so no property ever sees an
    /// unassigned field. The ids used across the strings line up: group answers reuse answer ids
    /// from the answer list, and the new-item ids come right after the highest existing ids.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class SurveyAnswerGroupStore {
        /// <summary>
        /// Parses the 14-group list on each read. Json.NET fills an IEnumerable&lt;T&gt; target
        /// with a concrete List&lt;T&gt;, so the result can be enumerated more than once without
        /// parsing again. Keys in the JSON that match no DTO member are ignored by Json.NET's
        /// default settings, so a misspelled key silently leaves that member at its default value
        /// rather than throwing. The groups are not in id order: id 33 comes first and id 1 comes
        /// last. Any check that reads groups by position depends on this exact order.
        /// </summary>
        public static IEnumerable<SurveyAnswerGroupDTO> AnswerGroupsDTO
            => JsonConvert.DeserializeObject<IEnumerable<SurveyAnswerGroupDTO>>(_getAnswerGroupsJson);
        
        /// <summary>
        /// Parses the second group list, which has 15 entries. It is the first list with one more
        /// group, id 37, placed between id 36 and id 1. That extra group has the same content as
        /// NewAnswerGroupDTO. Reading AnswerGroupsDTO and then this property gives the collection
        /// without and with that group, so a count check moves from 14 to 15. The number of active
        /// groups moves from 7 to 8, because group 37 is active.
        /// </summary>
        public static IEnumerable<SurveyAnswerGroupDTO> AnswerGroups2DTO
            => JsonConvert.DeserializeObject<IEnumerable<SurveyAnswerGroupDTO>>(_getAnswerGroups2Json);

        /// <summary>
        /// Parses the flat list of 31 answers, in ascending id order. The ids have gaps: 11 to 13,
        /// 17, 23 and 29 to 31 are absent, so an answer's id is not its index plus one. For
        /// example, the answer with id 24 is at index 19. Every answer id used inside the group
        /// lists is present here, with the same texts. Answer 41 appears only inside group 37, and
        /// answer 40 appears only there and in NewAnswerDTO.
        /// </summary>
        public static IEnumerable<SurveyAnswerDTO> AnswersDTO
            => JsonConvert.DeserializeObject<IEnumerable<SurveyAnswerDTO>>(_getAnswersJson);

        /// <summary>
        /// Returns the two selection types as a List rather than an IEnumerable, so callers can
        /// index into the result or add to it directly. Each read gives a new list. Type id 1 is
        /// named Single and id 2 is named Multiple, each with an en-US and an es-MX name. Every
        /// group in both group lists embeds a copy of the type that matches its
        /// surveyAnswerSelectionTypeId. Changing a type's text here therefore does not change those
        /// embedded copies; they are separate text.
        /// </summary>
        public static List<SurveyAnswerSelectionTypeDTO> SurveyAnswerSelectionTypeDTOs
            => JsonConvert.DeserializeObject<List<SurveyAnswerSelectionTypeDTO>>(_getAnswerSelectionJson);

        /// <summary>
        /// Parses a single answer object rather than a list. Its id is 40, one above the highest id
        /// in the answer list (39), so it does not collide with any existing answer. For example,
        /// adding it to AnswersDTO would give 32 distinct ids. The same answer, with the same two
        /// names, is the first answer of group 37 in NewAnswerGroupDTO and in AnswerGroups2DTO.
        /// </summary>
        public static SurveyAnswerDTO NewAnswerDTO
        => JsonConvert.DeserializeObject<SurveyAnswerDTO>(_createNewAnswerJson);

        /// <summary>
        /// Parses a single group object. Its id is 37, one above the highest group id in the first
        /// list (36). It uses selection type 1, is active, and holds answers 40 and 41.
        /// AnswerGroups2DTO contains an identical entry. Because each read creates new objects, an
        /// instance from here and the matching entry from AnswerGroups2DTO hold equal values but
        /// are never the same reference. Code that compares them must compare members or ids, not
        /// references.
        /// </summary>
        public static SurveyAnswerGroupDTO NewAnswerGroupDTO
             => JsonConvert.DeserializeObject<SurveyAnswerGroupDTO>(_createNewAnswerGrpJson);

        /// <summary>
        /// Source text for AnswerGroupsDTO. Inside a verbatim string a doubled quote stands for one
        /// quote character. The whitespace before the opening bracket is allowed by JSON and
        /// skipped by the parser. Each group carries its id, brandId, name, selection type id, an
        /// isActive flag, the embedded selection type and its answers. All the groups share one
        /// brandId. Six groups use type 1 and eight use type 2; seven are active. Most groups have
        /// two answers, but id 3 has four (in the order 1, 4, 3, 2), id 32 has five and id 1 has
        /// six.
        /// </summary>
        private static readonly string _getAnswerGroupsJson =
            @"            [
    {
        ""surveyAnswerGroupId"": 33,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Boolean"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 4,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Bad""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Malo""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 9,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Bueno""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 35,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Create New 3/15"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 5,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""12 Answ Eng""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""12 Answ Spanish""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 6,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""13 Answ Eng test""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""13 Answ Spanish""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 34,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Create New Answer Group 3/7"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 3,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good enough""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Suficientemente bueno""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 3,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Cust taste experience. Dana's answer group. Don't touch"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 4,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Bad""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Malo""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 3,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good enough""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Suficientemente bueno""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 7,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 8,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group11"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 9,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group12"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 10,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group17"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 22,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group19"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 2,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Next answ group"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 31,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""test active 1"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 4,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Bad""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Malo""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 5,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""12 Answ Eng""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""12 Answ Spanish""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 32,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Test Create new answer group"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 3,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good enough""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Suficientemente bueno""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 19,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 22,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""No""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""No""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 36,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Test Dana BUG24780"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 5,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""12 Answ Eng""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""12 Answ Spanish""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 7,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""15 Answ Eng 1""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""15 Answ Spanish""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 1,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Dana's answer group. Don't touch please"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 8,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Yes""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": "" Sí""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 21,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""I don't care""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": "" No me importa""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 37,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Neither Satisfied nor Dissatisfied""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Neither Satisfied nor Dissatisfied""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 22,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""No""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""No""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 38,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Highly Dissatisfied""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Highly Dissatisfied (spanish)""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 39,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Highly Satisfied""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Highly Satisfied (sp)""
                    }
                ]
            }
        ]
    }
]";
        /// <summary>
        /// Source text for AnswersDTO. Every answer has exactly two names, tagged en-US and es-MX.
        /// Some es-MX texts begin with a space, as in answers 8 and 21. Text comparisons against
        /// these values have to include that space, or they will not match. Several answers use the
        /// same string for both languages, so a lookup by text alone cannot tell which language a
        /// name belongs to.
        /// </summary>
        private static readonly string _getAnswersJson =
            @"            [
    {
        ""surveyAnswerId"": 1,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Terrible""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Horrible""
            }
        ]
    },
    {
        ""surveyAnswerId"": 2,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Too good to be true""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Demasiado bueno para ser verdad""
            }
        ]
    },
    {
        ""surveyAnswerId"": 3,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Good enough""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Suficientemente bueno""
            }
        ]
    },
    {
        ""surveyAnswerId"": 4,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Bad""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Malo""
            }
        ]
    },
    {
        ""surveyAnswerId"": 5,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""12 Answ Eng""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""12 Answ Spanish""
            }
        ]
    },
    {
        ""surveyAnswerId"": 6,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""13 Answ Eng test""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""13 Answ Spanish""
            }
        ]
    },
    {
        ""surveyAnswerId"": 7,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""15 Answ Eng 1""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""15 Answ Spanish""
            }
        ]
    },
    {
        ""surveyAnswerId"": 8,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Yes""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": "" Sí""
            }
        ]
    },
    {
        ""surveyAnswerId"": 9,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Good""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Bueno""
            }
        ]
    },
    {
        ""surveyAnswerId"": 10,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""test answer1""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""test answer 1""
            }
        ]
    },
    {
        ""surveyAnswerId"": 14,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""test 4""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""test 4""
            }
        ]
    },
    {
        ""surveyAnswerId"": 15,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""test ans 7""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""test ans 7""
            }
        ]
    },
    {
        ""surveyAnswerId"": 16,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""new answer""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""new answer""
            }
        ]
    },
    {
        ""surveyAnswerId"": 18,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""test answer create""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""test answer create""
            }
        ]
    },
    {
        ""surveyAnswerId"": 19,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit""
            }
        ]
    },
    {
        ""surveyAnswerId"": 20,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""test number 1""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""test number 1""
            }
        ]
    },
    {
        ""surveyAnswerId"": 21,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""I don't care""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": "" No me importa""
            }
        ]
    },
    {
        ""surveyAnswerId"": 22,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""No""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""No""
            }
        ]
    },
    {
        ""surveyAnswerId"": 24,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Create A New Answer 3/15""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""3/15""
            }
        ]
    },
    {
        ""surveyAnswerId"": 25,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Test New Create 3/15""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""123""
            }
        ]
    },
    {
        ""surveyAnswerId"": 26,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""testadd 3/15""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""test add 3/15""
            }
        ]
    },
    {
        ""surveyAnswerId"": 27,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Test 315""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""1313""
            }
        ]
    },
    {
        ""surveyAnswerId"": 28,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""qweqwe""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""qweqwe""
            }
        ]
    },
    {
        ""surveyAnswerId"": 32,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""search this""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""search this""
            }
        ]
    },
    {
        ""surveyAnswerId"": 33,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""what id""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""what id""
            }
        ]
    },
    {
        ""surveyAnswerId"": 34,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""oktest""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""oktest""
            }
        ]
    },
    {
        ""surveyAnswerId"": 35,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""find this search""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""search""
            }
        ]
    },
    {
        ""surveyAnswerId"": 36,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Test 3/16""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""TEst 3/16""
            }
        ]
    },
    {
        ""surveyAnswerId"": 37,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Neither Satisfied nor Dissatisfied""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Neither Satisfied nor Dissatisfied""
            }
        ]
    },
    {
        ""surveyAnswerId"": 38,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Highly Dissatisfied""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Highly Dissatisfied (spanish)""
            }
        ]
    },
    {
        ""surveyAnswerId"": 39,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Highly Satisfied""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Highly Satisfied (sp)""
            }
        ]
    }
]";
        /// <summary>
        /// Source text for SurveyAnswerSelectionTypeDTOs. It holds two type objects, each with an
        /// id and a names array tagged by culture code. The non-ASCII letters in the Spanish names
        /// are stored directly in the literal, so the source file's encoding has to preserve them
        /// for the parsed text to match.
        /// </summary>
        private static readonly string _getAnswerSelectionJson =
            @"            [
    {
        ""surveyAnswerSelectionTypeId"": 1,
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Single""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Único""
            }
        ]
    },
    {
        ""surveyAnswerSelectionTypeId"": 2,
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Multiple""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Múltiple""
            }
        ]
    }
]";
        /// <summary>
        /// Source text for NewAnswerDTO. It is a single JSON object, not an array, which matches
        /// the single SurveyAnswerDTO that the property requests. If the outer braces were replaced
        /// with an array, the parse in NewAnswerDTO would throw.
        /// </summary>
        private static readonly string _createNewAnswerJson =
            @"            {
    ""surveyAnswerId"": 40,
    ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
    ""names"": [
        {
            ""lc"": ""en-US"",
            ""text"": ""Unit Test Answer Eng 1""
        },
        {
            ""lc"": ""es-MX"",
            ""text"": ""Unit Test Answer Sp 1""
        }
    ]
}";
        /// <summary>
        /// Source text for NewAnswerGroupDTO. Its answers array embeds answer 40 with the same
        /// content as _createNewAnswerJson. It also embeds answer 41, which appears nowhere else in
        /// the store. If answer 40 is edited, change it here, in _createNewAnswerJson and in
        /// _getAnswerGroups2Json together, so the three copies stay equal.
        /// </summary>
        private static readonly string _createNewAnswerGrpJson =
@"            {
    ""surveyAnswerGroupId"": 37,
    ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
    ""name"": ""Unit Test Answer Group 1"",
    ""surveyAnswerSelectionTypeId"": 1,
    ""isActive"": true,
    ""surveyAnswerSelectionType"": {
        ""surveyAnswerSelectionTypeId"": 1,
        ""names"": [
            {
                ""lc"": ""en-US"",
                ""text"": ""Single""
            },
            {
                ""lc"": ""es-MX"",
                ""text"": ""Único""
            }
        ]
    },
    ""answers"": [
        {
            ""surveyAnswerId"": 40,
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Unit Test Answer Eng 1""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Unit Test Answer Sp 1""
                }
            ]
        },
        {
            ""surveyAnswerId"": 41,
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Unit Test Ans 2""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Unit Test Ans 2""
                }
            ]
        }
    ]
}";


        /// <summary>
        /// Source text for AnswerGroups2DTO. It repeats _getAnswerGroupsJson entry for entry and
        /// adds group 37 before group 1. Since the two strings are separate copies, an edit to any
        /// shared group must be made in both. Otherwise the two properties stop differing by
        /// exactly the one new group.
        /// </summary>
        private static readonly string _getAnswerGroups2Json =
            @"            [
    {
        ""surveyAnswerGroupId"": 33,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Boolean"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 4,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Bad""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Malo""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 9,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Bueno""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 35,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Create New 3/15"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 5,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""12 Answ Eng""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""12 Answ Spanish""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 6,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""13 Answ Eng test""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""13 Answ Spanish""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 34,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Create New Answer Group 3/7"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 3,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good enough""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Suficientemente bueno""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 3,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Cust taste experience. Dana's answer group. Don't touch"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 4,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Bad""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Malo""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 3,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good enough""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Suficientemente bueno""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 7,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 8,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group11"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 9,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group12"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 10,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group17"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 22,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""New answ group19"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 2,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Next answ group"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 31,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""test active 1"",
        ""surveyAnswerSelectionTypeId"": 2,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 2,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Multiple""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Múltiple""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 4,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Bad""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Malo""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 5,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""12 Answ Eng""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""12 Answ Spanish""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 32,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Test Create new answer group"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 1,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Terrible""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Horrible""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 2,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Too good to be true""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Demasiado bueno para ser verdad""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 3,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Good enough""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Suficientemente bueno""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 19,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 22,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""No""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""No""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 36,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Test Dana BUG24780"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 5,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""12 Answ Eng""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""12 Answ Spanish""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 7,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""15 Answ Eng 1""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""15 Answ Spanish""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 37,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Unit Test Answer Group 1"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": true,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 40,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Unit Test Answer Eng 1""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Unit Test Answer Sp 1""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 41,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Unit Test Ans 2""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Unit Test Ans 2""
                    }
                ]
            }
        ]
    },
    {
        ""surveyAnswerGroupId"": 1,
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Dana's answer group. Don't touch please"",
        ""surveyAnswerSelectionTypeId"": 1,
        ""isActive"": false,
        ""surveyAnswerSelectionType"": {
            ""surveyAnswerSelectionTypeId"": 1,
            ""names"": [
                {
                    ""lc"": ""en-US"",
                    ""text"": ""Single""
                },
                {
                    ""lc"": ""es-MX"",
                    ""text"": ""Único""
                }
            ]
        },
        ""answers"": [
            {
                ""surveyAnswerId"": 8,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Yes""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": "" Sí""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 21,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""I don't care""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": "" No me importa""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 37,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Neither Satisfied nor Dissatisfied""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Neither Satisfied nor Dissatisfied""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 22,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""No""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""No""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 38,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Highly Dissatisfied""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Highly Dissatisfied (spanish)""
                    }
                ]
            },
            {
                ""surveyAnswerId"": 39,
                ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
                ""names"": [
                    {
                        ""lc"": ""en-US"",
                        ""text"": ""Highly Satisfied""
                    },
                    {
                        ""lc"": ""es-MX"",
                        ""text"": ""Highly Satisfied (sp)""
                    }
                ]
            }
        ]
    }
]";

    }
}
