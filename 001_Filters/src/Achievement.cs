/*
 * Holds one achievement identified by its dash-separated slug, and reads the product tag, level,
 * level tag and ordinal out of that slug by position. Equality and hashing use only the slug, so
 * an Achievement compares equal to an AchievementRef with the same slug. The extension methods
 * convert between the two forms, resolving refs through Session.current.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;

public class Achievement {
public enum Level { Motivation = 1, Progress, Mastery, Knowledge, Certification, };
  [XmlAttribute]
  public string slug;
  public string name;
  public string description;
  public bool passed;
  public IImage icon;

  [XmlArrayItem("achievement")]
    public List<AchievementRef> meta;

    /// <summary>
    /// The true flag turns any call from code into a compile error, so only the XML serializer can
    /// use this constructor.
    /// </summary>
    [Obsolete ("This constructor is for use by XML serialization only", true)]
    public Achievement() { }
    public Achievement(string slug, string name, string description, bool passed, IImage icon) {
    this.slug = slug;
    this.name = name;
    this.description = description;
    this.passed = passed;
    this.icon = icon;
  }

  public override bool Equals(object obj) {
    if (obj is Achievement)
      return this.slug == ((Achievement)obj).slug;
    if (obj is AchievementRef)
      return this.slug == ((AchievementRef)obj).slug;
    return false;
  }
  public override int GetHashCode() {
    return this.slug.GetHashCode();
  }

  public string GetProductTag() {
    // DALRITO-Math-level-achtags-1
    return slug.Split('-')[1];
  }
  /// <summary>
  /// Parses the third dash-separated field and casts it; Level starts at 1, so a field of "2" gives
  /// Progress. A slug with fewer than three dashes throws.
  /// </summary>
  public Level GetLevel() {
    // DALRITO-Math-level-achtags-1
    return (Level)int.Parse(slug.Split('-')[2]);
  }
  public string GetLevelTag() {
    // DALRITO-Math-level-achtags-1
    return slug.Split('-')[3];
  }
  /// <summary>
  /// The fifth field, so a slug ending in "-1" gives ordinal 1.
  /// </summary>
  public int GetOrdinal() {
    // DALRITO-Math-level-achtags-1
    return int.Parse(slug.Split('-')[4]);
  }

}

public static class ExtensionsForAchievementRef {
  public static Achievement DeRef(this AchievementRef r) {
    return Session.current.GetAchievementInfo(r.slug);
  }

  public static AchievementRef Ref(this Achievement a) {
    return new AchievementRef(a.slug);
  }

  /// <summary>
  /// Lazy: each ref is looked up only when enumerated, and every new enumeration of the result
  /// repeats all the lookups.
  /// </summary>
  public static IEnumerable<Achievement> DeRef(this IEnumerable<AchievementRef> c) {
    foreach (var r in c)
      yield return r.DeRef();
  }
}
