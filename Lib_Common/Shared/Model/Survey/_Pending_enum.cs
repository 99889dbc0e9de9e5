namespace Lib_Common.Shared.Model.Survey;

public enum BodyItemType { }
public enum EqualityCondition { }
