namespace WelraTia.Ett.Gui
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Klasse für TreeView Know-How
    /// </summary>
    internal class TreeViewHelper
    {
        #region Konstanten

        /// <summary>
        /// szBar-Konstante für die horizontale Bildlaufleiste im GetScrollPos bzw. SetScrollPos
        /// </summary> 
        private const int SB_HORZ = 0;

        /// <summary>
        /// szBar-Konstante für die vertikale Bildlaufleiste im GetScrollPos bzw. SetScrollPos
        /// </summary> 
        private const int SB_VERT = 1;

        #endregion Konstanten

        #region Membervariablen

        /// <summary>
        /// Alte/Gespeicherte TreeViewNode
        /// </summary> 
        private TreeNode m_OldTreeNode = null;

        #endregion Membervariablen

        #region Methoden

        /// <summary>
        /// Scrollleisten-Position des TreeView lesen
        /// </summary>
        /// <param name="hWnd">Win32 Wnd Handle</param>
        /// <param name="nBar">Kennung für die Art der Scrollleiste</param>
        /// <returns>Index des Schiebers</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetScrollPos(int hWnd, int nBar);

        /// <summary>
        /// Scrollleisten-Position des TreeView setzen
        /// </summary>
        /// <param name="hWnd">Win32 Wnd Handle</param>
        /// <param name="nBar">Kennung für die Art der Scrollleiste</param>
        /// <param name="nPos">Index des Schiebers</param>
        /// <param name="bRedraw">Zeichnen nach Positionierung erzwingen</param>
        /// <returns>vorherige Position des Schiebers</returns>
        [DllImport("user32.dll")]
        private static extern int SetScrollPos(
            IntPtr hWnd,
            int nBar,
            int nPos,
            bool bRedraw);

        /// <summary>
        /// Zustand TreeView speichern
        /// </summary>
        /// <param name="treeView1">TreeView an der Anzeige</param>
        internal TreeNode SaveState(TreeView treeView1)
        {
            // Only the first root node is cloned and stored; later roots are ignored, and an empty
            // tree leaves the previously saved node (or null) to be returned.
            foreach (TreeNode tn in treeView1.Nodes) // Nur einmal der oberste Knoten
            {
                // Clone copies the subtree but not the expanded state, so CopyExpansion below has
                // to replay it; the clone's Tag values are the same objects as the original's.
                m_OldTreeNode = (TreeNode)tn.Clone();
                // vom TreeNode nur die Struktur klonen - Referenzen auf die Datenobjekte jetzt noch wie im Original
                CopyExpansion(tn, m_OldTreeNode);
                break;
            }
            return m_OldTreeNode;
        }

        /// <summary>
        /// Gespeicherte Knoten expandieren
        /// </summary>
        /// <param name="orig">Originaler Knoten</param>
        /// <param name="copy">Kopie des Originalknotens</param>
        private void CopyExpansion(TreeNode orig, TreeNode copy)
        {
            // Expanding a node that belongs to no TreeView only sets its stored state, which
            // IsExpanded on the saved copy later reports.
            if (orig.IsExpanded)
            {
                copy.Expand();
            }

            if (orig.Nodes.Count > 0)
            {
                TreeNodeCollection thisNodes = orig.Nodes;
                TreeNodeCollection otherNodes = copy.Nodes;

                IEnumerator thisEnumerator = thisNodes.GetEnumerator();
                IEnumerator otherEnumerator = otherNodes.GetEnumerator();

                // The clone has the same shape as the original, so walking both children in step
                // pairs each node with its copy; the loop stops at the shorter list.
                while (thisEnumerator.MoveNext() && otherEnumerator.MoveNext())
                {
                    CopyExpansion((TreeNode)thisEnumerator.Current, (TreeNode)otherEnumerator.Current);
                }
            }
        }

        /// <summary>
        /// Zustand TreeView laden
        /// </summary>
        /// <param name="NewTreeNode">Neuer TreeNode</param>
        /// <param name="oldTreeNode">Alter TreeNode</param>
        internal void LoadState(TreeNode NewTreeNode, TreeNode oldTreeNode)
        {
            // If either tree has no children, nothing is restored and m_OldTreeNode keeps its
            // earlier value.
            if (NewTreeNode.Nodes.Count > 0 && oldTreeNode.Nodes.Count > 0)
            {
                m_OldTreeNode = oldTreeNode;
                FillRekursiv(NewTreeNode);
            }
        }

        /// <summary>
        /// Rekursiv nach Element suchen
        /// </summary>
        /// <param name="tn">TreeNode</param>
        private void FillRekursiv(TreeNode tn)
        {
            TreeNode srchtn = null;
            // A leaf whose data object is missing from the saved tree is new, so it and its parent
            // are expanded to make it visible.
            if (tn.Nodes.Count == 0)
            {
                // ObjectFromNode never returns null; for an unrecognised Tag it returns a fresh
                // NodePropertyKnx, which matches a saved node only if that type's Equals treats
                // separate instances as equal.
                srchtn = findTnByObject(m_OldTreeNode, ObjectFromNode(tn));
                if (srchtn == null)
                {
                    ExpThisAndParent(tn);
                }
            }
            else // wenn der Knoten Kinder hat, diese öffnen
            {
                // A node without a Tag has no data object to look up, so it is always opened.
                if (tn.Tag == null)
                {
                    ExpThisAndParent(tn);
                }
                object newObj = ObjectFromNode(tn);
                // Because ObjectFromNode never returns null, this branch is always taken and the
                // else branch below never runs.
                if (newObj != null)
                {
                    srchtn = findTnByObject(m_OldTreeNode, ObjectFromNode(tn));
                    if (srchtn != null)
                    {
                        // Only nodes that were expanded before are expanded again; a collapsed
                        // saved node leaves the new node as it is.
                        if (srchtn.IsExpanded)
                            tn.Expand();
                    }
                    else
                    {
                        // A branch that did not exist in the saved tree is shown open.
                        ExpThisAndParent(tn);
                    }
                }
                else // wenn kein Datenobjekt
                {
                    ExpThisAndParent(tn);
                }
                // Children are visited after the parent is handled, so ExpThisAndParent in a child
                // can expand the parent again even if the saved state had it collapsed.
                foreach (TreeNode tntemp in tn.Nodes)
                {
                    FillRekursiv(tntemp);
                }
            }
        }

        /// <summary>
        /// Diesen und elterlichen Knoten expandieren
        /// </summary>
        /// <param name="tn">TreeNode im TreeView</param>
        private static void ExpThisAndParent(TreeNode tn)
        {
            // Only the direct parent is expanded, not the whole chain up to the root.
            tn.Expand();
            if (tn.Parent != null)
            {
                tn.Parent.Expand();
            }
        }

        /// <summary>
        /// TreeNode nach Name suchen
        /// </summary>
        /// <param name="tn">TreeNode</param>
        /// <param name="srchname">Suchname Text im TreeView</param>
        /// <returns>Treenode im TreeView</returns>
        private TreeNode findTnByName(TreeNode tn, string srchname)
        {
            if (tn.Text.Equals(srchname))
            {
                return tn;
            }
            if (tn.Nodes.Count == 0)
            {
                return null;
            }

            foreach (TreeNode sn in tn.Nodes)
            {
                TreeNode fn = this.findTnByName(sn, srchname);
                if (fn != null)
                {
                    return fn;
                }
            }
            return null; // nix gefunden
        }

        /// <summary>
        /// TreeNode nach Tag suchen
        /// </summary>
        /// <param name="tn">TreeNode</param>
        /// <param name="srcName">Suchname Tag im TreeView</param>
        /// <returns>Treenode im TreeView</returns>
        private TreeNode findTnByTag(TreeNode tn, object srcName)
        {
            // Matching is by hash code only, so two different Tags with the same hash count as a
            // hit. A null tn passes this check but fails on tn.Nodes below.
            if (tn != null && tn.Tag != null && srcName != null && tn.Tag.GetHashCode() == srcName.GetHashCode())
            {
                return tn;
            }
            if (tn.Nodes.Count == 0)
            {
                return null;
            }

            foreach (TreeNode sn in tn.Nodes)
            {
                TreeNode fn = this.findTnByTag(sn, srcName);
                if (fn != null)
                {
                    return fn;
                }
            }
            return null; // nix gefunden
        }

        /// <summary>
        /// TreeNode nach Objekt suchen
        /// </summary>
        /// <param name="tn">TreeNode</param>
        /// <param name="srcObject">Objekt</param>
        /// <returns>Treenode im TreeView</returns>
        private TreeNode findTnByObject(TreeNode tn, object srcObject)
        {
            // Comparison uses the data object's Equals, so a match depends on how that type
            // defines equality, not on node identity.
            object tag = this.ObjectFromNode(tn);
            if (tag != null && tag.Equals(srcObject))
            {
                return tn;
            }
            if (tn.Nodes.Count == 0)
            {
                return null;
            }

            foreach (TreeNode sn in tn.Nodes)
            {
                TreeNode fn = this.findTnByObject(sn, srcObject);
                if (fn != null)
                {
                    return fn;
                }
            }
            return null; // nix gefunden
        }

        /// <summary>
        /// Datenobjekt aus dem Tag holen
        /// </summary>
        /// <param name="tn">schon übergeben</param>
        /// <returns>Objekt aus der Collection im Tag des Knotenelements</returns>
        private object ObjectFromNode(TreeNode tn)
        {
            object ret = null;
            if (tn.Tag is Logic.NodePropertyKnx)
            {
                Logic.NodePropertyKnx NPKnx = (Logic.NodePropertyKnx)tn.Tag;
                ret = NPKnx.DataObject;
            }
            else if (tn.Tag is Logic.NodePropertyDmx)
            {
                Logic.NodePropertyDmx NPDwn = (Logic.NodePropertyDmx)tn.Tag;
                ret = NPDwn.DataObject;
            }
            else
                ret = new Logic.NodePropertyKnx();
            return ret;
        }

        /// <summary>
        /// TreeNode nach Guid suchen
        /// </summary>
        /// <param name="tn">TreeNode</param>
        /// <param name="srchname">Guid des KNX-Gerätes</param>
        /// <returns>TreeNode im TreeView</returns>
        private TreeNode findTnByGuid(TreeNode tn, object srchname)
        {
            // Matching is by hash code only, with the same null handling as findTnByTag.
            if (tn != null && tn.Tag != null && srchname != null && tn.Tag.GetHashCode() == srchname.GetHashCode())
            {
                return tn;
            }
            if (tn.Nodes.Count == 0)
            {
                return null;
            }

            foreach (TreeNode sn in tn.Nodes)
            {
                TreeNode fn = this.findTnByGuid(sn, srchname);
                if (fn != null)
                {
                    return fn;
                }
            }
            return null; // nix gefunden
        }

        /// <summary>
        /// Scrollleisten-Position des Trees abfragen
        /// </summary>
        /// <param name="treeView">Tree</param>
        /// <returns>Currentpoint</returns>
        internal Point GetTreeViewScrollPos(TreeView treeView)
        {
            // Both values start at 0 so that, if the delegate writes nothing, the result is the
            // top-left position.
            int x = 0;// damit in keinem Fall ein Scroll möglich ist / sonst Greuelbilder !
            int y = 0;
            // Invoke marshals the native calls to the control's UI thread and blocks until they
            // finish, so x and y are set before the Point is built. It needs the handle to exist.
            treeView.Invoke(new EventHandler(delegate
            {
                // The handle is cast to int, which is enough for 32-bit processes; on a 64-bit
                // handle the cast throws OverflowException.
                // user32 gibt es nur unter Windows (wie TreeViewVista); sonst bleibt 0/0.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    return;
                x = GetScrollPos((int)treeView.Handle, SB_HORZ);
                y = GetScrollPos((int)treeView.Handle, SB_VERT);
            }));

            Point treeViewScrollPosition = new Point(x, y);
            return treeViewScrollPosition;
        }

        /// <summary>
        /// Scrollleisten-Position des Trees setzen
        /// </summary>
        /// <param name="treeView">Tree</param>
        /// <param name="scrollPosition">Position</param>
        internal void SetTreeViewScrollPos(TreeView treeView, Point scrollPosition)
        {
            treeView.Invoke(new EventHandler(delegate
            {
                // This moves only the scrollbar thumbs; whether the tree content follows depends
                // on the control itself.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                    return;
                SetScrollPos(treeView.Handle, SB_HORZ, scrollPosition.X, true);
                SetScrollPos(treeView.Handle, SB_VERT, scrollPosition.Y, true);
            }));
        }

        #endregion Methoden
    }
}
