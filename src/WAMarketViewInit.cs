/*
 * Builds rows of three item tiles under Grid from prefabs in Resources and gives each tile its
 * picture, the shared checkmark and both view transforms. LoadBox builds the whole list once: full
 * rows first, then one partial row. AddBox appends one tile later, either into the last row or
 * into a new row. The tile matching the passed index is kept in WepSC or ArmSC, which
 * GetWASpriteChange returns. Start must run before loading, because both methods use VGrid.
 */
using UnityEngine;
using System.Collections.Generic;
public class WAMarketViewInit : MonoBehaviour {
  public Transform Grid; // root
  public Transform m_checkmark;
  public Transform WepView;
  public Transform ArmView;

  private UIGrid VGrid;
  private WASpriteChange WepSC;
  private WASpriteChange ArmSC;
  /// <summary>
  /// Cleared by the first LoadBox call, so every later call returns at once without building
  /// anything.
  /// </summary>
  private bool firstload = true;

  void Start () {
    // VGrid is the UIGrid on Grid; new rows are parented to its transform.
    VGrid = Grid.GetComponent<UIGrid>();
  }

  /// <param name="sum">盒子总数</param>
  /// <param name="boxname">哪种box</param> 
  public void AddBox (int sum, string boxname) {
    // A tile starts a new row only when sum-1 is a multiple of 3: sum 5 gives 4%3=1 and joins row
    // "HGrid2", while sum 4 gives 3%3=0 and builds a new row.
    if ((sum - 1) % 3 != 0) {
      // This needs a row with this exact name to be a direct child of Grid, made earlier by
      // LoadBox or AddBox.
      Transform row = Grid.FindChild ("HGrid" + ((sum-1)/3+1));
      GameObject tile = Instantiate(Resources.Load(boxname, typeof(GameObject))) as GameObject;
      tile.GetComponent<WASpriteChange>().checkbox = m_checkmark;
      WAMarketItemClick click = tile.GetComponent<WAMarketItemClick>();   
      click.checkmark = m_checkmark; click.WepGrid = WepView; click.ArmGrid = ArmView;
      tile.transform.parent = row;
      tile.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
      tile.transform.eulerAngles = RotateView(boxname);
      tile.name = "Box" + sum;
      tile.transform.FindChild ("texture").GetComponent<UITexture>().mainTexture = LoadPic(sum, boxname);
      // repositionNow makes NGUI lay out the row again on its next update, so the new tile takes
      // its slot.
      row.GetComponent<UIGrid>().repositionNow = true;
    } else {
      GameObject HGrid = Instantiate(Resources.Load("HGrid", typeof(GameObject))) as GameObject;
      HGrid.transform.parent = Grid.transform;
      HGrid.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); 
      HGrid.transform.eulerAngles = RotateView(boxname);
      // Here sum is 1, 4, 7 and so on, so sum/3+1 gives the next row number: sum 4 gives "HGrid2".
      HGrid.name = "HGrid" + (sum/3+1);
      GameObject tile = Instantiate(Resources.Load(boxname, typeof(GameObject))) as GameObject; 
      tile.GetComponent<WASpriteChange>().checkbox = m_checkmark;
      WAMarketItemClick click = tile.GetComponent<WAMarketItemClick>();   
      click.checkmark = m_checkmark; click.WepGrid = WepView; click.ArmGrid = ArmView;
      tile.transform.parent = HGrid.transform;
      tile.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); 
      tile.transform.eulerAngles = RotateView(boxname);
      tile.name = "Box" + sum;
      tile.transform.FindChild ("texture").GetComponent<UITexture>().mainTexture = LoadPic(sum, boxname);
      HGrid.GetComponent<UIGrid>().repositionNow = true;
      // The outer grid is repositioned too, because it has gained a whole row.
      VGrid.repositionNow = true;
    }
  }

  /// <param name="count">数组长度（能力卡总长度） </param>
  public void LoadBox (int count, int mIndex, string boxname) {
    if (!firstload)  return;
    firstload = false;
    // count 7 gives two full rows, Box1 to Box6, and a third row holding only Box7.
    int quotient = count / 3;
    int remainder = count % 3;
    
    for (int i = 1; i <= quotient; i++) {
      GameObject HGrid = Instantiate(Resources.Load("HGrid", typeof(GameObject))) as GameObject;
      HGrid.transform.parent = VGrid.transform;
      HGrid.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); 
      HGrid.transform.eulerAngles = RotateView(boxname);
      HGrid.name = "HGrid" + i;
      for (int j = 1; j <= 3; j++) {
        GameObject tile = Instantiate(Resources.Load(boxname, typeof(GameObject))) as GameObject;
        tile.GetComponent<WASpriteChange>().checkbox = m_checkmark;
        WAMarketItemClick click = tile.GetComponent<WAMarketItemClick>();
        click.checkmark = m_checkmark; click.WepGrid = WepView; click.ArmGrid = ArmView;
        tile.transform.parent = HGrid.transform;
        tile.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); 
        tile.transform.eulerAngles = RotateView(boxname);
        // Tile numbers are 1-based and run across rows; num-1 indexes the owned arrays, so they
        // need at least count entries.
        int num = j + (i - 1) * 3;
        tile.name = "Box" + num;
        tile.transform.FindChild ("texture").GetComponent<UITexture>().mainTexture = LoadPic(num, boxname);
        // The item matches when mIndex and the owned entry give the same string.
        if (boxname.Equals("WepBox") && mIndex.ToString().Equals(ClientStaticArray.WepOwn[num-1].ToString())) {
          // In full rows, the matching weapon tile is kept in WepSC too.
          WepSC = tile.GetComponent<WASpriteChange>();
        } else if (boxname.Equals("ArmBox") && mIndex.ToString().Equals(ClientStaticArray.ArmOwn[num-1].ToString())) {
          // The matching armour tile is kept so GetWASpriteChange can return it.
          ArmSC = tile.GetComponent<WASpriteChange>();
        }
      }
      HGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    
    GameObject NHGrid = null;
    if (remainder != 0) {
      GameObject HGrid = Instantiate(Resources.Load("HGrid", typeof(GameObject))) as GameObject;
      HGrid.transform.parent = VGrid.transform;
      HGrid.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f); 
      HGrid.transform.eulerAngles = RotateView(boxname);
      HGrid.name = "HGrid" + (quotient + 1);
      NHGrid = HGrid;
    }
    if (NHGrid != null) {
      for (int k = 1; k <= remainder; k++) {
        GameObject tile = Instantiate(Resources.Load(boxname, typeof(GameObject))) as GameObject;
        tile.GetComponent<WASpriteChange>().checkbox = m_checkmark;
        WAMarketItemClick click = tile.GetComponent<WAMarketItemClick>();
        click.checkmark = m_checkmark; click.WepGrid = WepView; click.ArmGrid = ArmView;
        tile.transform.parent = NHGrid.transform;
        tile.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        tile.transform.eulerAngles = RotateView(boxname);
        // Numbering goes on after the full rows: quotient 2, k 1 gives Box7.
        int num = 3*quotient + k;
        tile.name = "Box" + num;
        tile.transform.FindChild ("texture").GetComponent<UITexture>().mainTexture = LoadPic(num, boxname);
        if (boxname.Equals("WepBox") && mIndex.ToString().Equals(ClientStaticArray.WepOwn[num-1].ToString())) {
          // In the partial row, the matching weapon tile is kept in WepSC.
          WepSC = tile.GetComponent<WASpriteChange>();
        }else if (boxname.Equals("ArmBox") && mIndex.ToString().Equals(ClientStaticArray.ArmOwn[num-1].ToString())) {
          ArmSC = tile.GetComponent<WASpriteChange>();
        }
      }
      NHGrid.GetComponent<UIGrid>().repositionNow = true;
    }
    // The outer grid is repositioned once, after every row exists.
    VGrid.repositionNow = true;
  }

  /// <summary>
  /// Any string other than "WepBox" returns ArmSC. The result is null if no tile matched.
  /// </summary>
  public WASpriteChange GetWASpriteChange (string box) {
    if (box == "WepBox") return WepSC;
    else return ArmSC;
  }

  /// <summary>
  /// The picture path is a folder plus the owned entry for this tile. The as-cast gives null if no
  /// texture is found there. An unknown prefab name gets a blank 1x1 texture.
  /// </summary>
  private Texture2D LoadPic (int num, string boxname)
  {
    Texture2D pic;
    switch (boxname) {
    case "WepBox": string owned = ClientStaticArray.WepOwn[num-1].ToString(); 
      pic = Resources.Load("WepPic/"+owned, typeof(Texture2D)) as Texture2D; break;
    case "ArmBox": owned = ClientStaticArray.ArmOwn[num-1].ToString(); 
      pic = Resources.Load("ArmPic/"+owned, typeof(Texture2D)) as Texture2D; break;
    default: return new Texture2D(1, 1);
    }
    return pic;
  }
  
  /// <summary>
  /// Tiles and rows take the world rotation of their view, so they face the same way as it. An
  /// unknown name gives no rotation.
  /// </summary>
  private Vector3 RotateView (string boxname)
  {
    switch (boxname) {
    case "WepBox": return (WepView.eulerAngles);
    case "ArmBox": return (ArmView.eulerAngles);
    default: return Vector3.zero;
    }
  }
}
