/*
 * Recolors a model by owner type. ColorChange takes a block of m_mat_num1 materials from
 * m_mat_change1 and m_mat_num2 from m_mat_change2, starting at block 1, 2 or 3 for enemy1 to
 * enemy3 and at block 0 otherwise. It tints them with m_color1 and m_color2, and when m_active_flg
 * is set it swaps them into the renderers according to m_color_tbl. SetColor only stores the
 * colours and owner; they take effect the next time ColorChange runs, which Start does once.
 */
using UnityEngine;

public class test : MonoBehaviour
{
	public Renderer[] m_color_model;
	public int[] m_color_tbl;

	public Color m_color1;
	public Color m_color2;
	public bool  m_active_flg = false;

	public Material[] m_mat_change1;
	public Material[] m_mat_change2;
	public int m_mat_num1;
	public int m_mat_num2;

	public edtColorOwnerType m_owner;
	
	// Use this for initialization
	public virtual void Start()
	{
		ColorChange();
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
	}
	
	public virtual void ColorChange()
	{
		int i;
		int j;
		int tmp = 0;
		
		//ローカル配列宣言
		Material[] tmp_materials;
		Material[] tmp_mat_color;
		Material[] tmp_color_2;

		int tmp_mat1_num;
		int tmp_mat2_num;
		
		
        // 変更するマテリアル設定
        if( m_owner == edtColorOwnerType.enemy1 ) {
         	tmp_mat1_num = (m_mat_num1 * 1);
        	tmp_mat2_num = (m_mat_num2 * 1);
        } else if( m_owner == edtColorOwnerType.enemy2 ) {
         	// With m_mat_num1 = 4, enemy2 starts at index 8 and takes entries 8 to 11.
         	tmp_mat1_num = (m_mat_num1 * 2);
        	tmp_mat2_num = (m_mat_num2 * 2);
        } else if( m_owner == edtColorOwnerType.enemy3 ) {
         	tmp_mat1_num = (m_mat_num1 * 3);
        	tmp_mat2_num = (m_mat_num2 * 3);
        } else {
         	tmp_mat1_num = 0;
        	tmp_mat2_num = 0;
        }

        tmp_mat_color = new Material[m_mat_num1];
        tmp_color_2   = new Material[m_mat_num2];

        // マテリアルを取り出す
        tmp = 0;
    	for(i=tmp_mat1_num; i < tmp_mat1_num+m_mat_num1; ++i) {
    		tmp_mat_color[tmp] = m_mat_change1[i];
    		++tmp;
    	}

    	tmp = 0; 
		for(i=tmp_mat2_num; i < tmp_mat2_num+m_mat_num2; ++i) {
    		tmp_color_2[tmp] = m_mat_change2[i];
    		++tmp;
    	}

    	// マテリアルに色設定
    	for(i=0; i<tmp_mat_color.Length; ++i) tmp_mat_color[i].color = m_color1;
    	for(i=0; i<tmp_color_2.Length; ++i) tmp_color_2[i].color = m_color2;

    	// もとのマテリアルを取る
        tmp = 0;

    	if( m_active_flg) {
	    	for(i=0; i<m_color_model.Length; ++i) {
	    		// The return leaves all later renderers unchanged, while earlier ones keep their
	    		// new materials.
	    		if(!m_color_model[i])	return;	// 設定が一部ミスってたら何もしない
        		tmp_materials = new Material[m_color_model[i].sharedMaterials.Length];

	        	for(j=0; j<m_color_model[i].sharedMaterials.Length; ++j) {
	        		// Each code's tens digit picks the list (1 for the first, 2 for the second,
	        		// anything else keeps the original material), and the units digit picks the
	        		// index. For example, 13 gives tmp_mat_color[3]. Codes are read in order
	        		// across every renderer's material slots.
	        		var n1 = m_color_tbl[tmp]/10;
	        		var n2 = m_color_tbl[tmp]%10;

	        		if(n1==1)		tmp_materials[j] = tmp_mat_color[n2];
	        		else if(n1==2)	tmp_materials[j] = tmp_color_2[n2];
	        		else 			tmp_materials[j] = m_color_model[i].sharedMaterials[j];

		        	++tmp;
		    	}
	    		m_color_model[i].sharedMaterials = tmp_materials;
	    	}
    	}
    }
    
	public virtual void SetColor(
		  float red
		, float green
		, float blue
		, edtColorType no
		, edtColorOwnerType owner
	) {
    	// 色を設定
    	if( no == edtColorType.type1 )
    	{
    		m_color1.r = red;
			m_color1.g = green;
			m_color1.b = blue;
			m_color1.a = 1;
    	}
    	else 
    	{
    		m_color2.r = red;
			m_color2.g = green;
			m_color2.b = blue;
			m_color2.a = 1;
    	}
    	
    	m_owner = owner;
	}
}
